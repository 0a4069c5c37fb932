/*
 * Each activation flips a target color between black and white. Through ColorAnimator, it then
 * animates objects tagged Platform and sprites tagged Obstacle to that color over timeColorify
 * (0.15 s). The target is an instance field, so each event object keeps its own alternation.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BGColorAnimPlat2D : GameEvent
    {
        private static Color[] Colors = new Color[]
                                         { 
                                             Color.red,
                                             Color.yellow,
                                             Color.gray 
                                         };

        private static int _indexColors = 0;
        float timeColorify = 0.15f;

        /// <summary>
        /// Starts black, so the first activation colors to white, the second back to black, and so
        /// on.
        /// </summary>
        Color colorTo = Color.black;
        private static Color[] InitializeMe()
        {
            Color[] colors = new Color[3];
            colors[0] = new Color(0.97265625f, 0.70703125f, 0.69921875f);
            colors[1] = new Color(0.8359375f, 0.66796875f, 0.70703125f);
            colors[2] = new Color(0.95703125f, 0.8984375f, 0.765625f);

            return colors;
        }


        public BGColorAnimPlat2D(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        public override void ActivateSelf()
        {
            colorTo = colorTo == Color.black ? Color.white : Color.black;
            ColorAnimator.ColorObjectsWithTag("Platform", colorTo, timeColorify);
            ColorAnimator.ColorSpritesWithTag("Obstacle", colorTo, timeColorify);
        }
    }
}
