/*
 * Maps four EmotionType values to their names, from names back to values, and to display colors,
 * all through static methods. For those four values, converting to a string and back returns the
 * same value.
 */
using UnityEngine;

namespace AssemblyCSharpfirstpass {
    public class EmotionTypeConverter {

        public EmotionTypeConverter() {
        }


        /// <summary>
        /// Any value outside the four cases, such as an integer cast to EmotionType, throws instead
        /// of returning a name.
        /// </summary>
        public static string ConvertToEmotionString(EmotionType emotion) {
            switch (emotion) {
                case EmotionType.Happy:
                    return "Happy";
                case EmotionType.Calm:
                    return "Calm";
                case EmotionType.Crazy:
                    return "Crazy";
                case EmotionType.Epic:
                    return "Epic";
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }

        public static EmotionType ConvertToEmotionType(string emotion) {
            switch (emotion) {
                case "Happy":
                    return EmotionType.Happy;
                case "Calm":
                    return EmotionType.Calm;
                case "Crazy":
                    return EmotionType.Crazy;
                case "Epic":
                    return EmotionType.Epic;
                // Matching is exact and case-sensitive, so null, "happy" or any unknown text
                // yields Happy rather than an exception.
                default:
                    return EmotionType.Happy;
            }
        }

        /// <summary>
        /// Throws for values outside the four cases, like ConvertToEmotionString.
        /// </summary>
        public static Color GetTypeColor(EmotionType emotion) {
            switch (emotion) {
                case EmotionType.Happy:
                    // Each channel is a 0–255 value divided by 255 into Unity's 0–1 range; for
                    // example, 255f / 255f gives 1.0. The three-argument constructor leaves alpha
                    // at 1.
                    return new Color(222f / 255f, 29f / 255f, 151f / 255f);
                case EmotionType.Calm:
                    return new Color(146f / 255f, 180f / 255f, 181f / 255f);
                case EmotionType.Epic:
                    return new Color(255f / 255f, 207f / 255f, 95f / 255f);
                case EmotionType.Crazy:
                    return new Color(191f / 255f, 26f / 255f, 48f / 255f);
                default:
                    throw new System.ArgumentOutOfRangeException();
            }
        }
    }
}
