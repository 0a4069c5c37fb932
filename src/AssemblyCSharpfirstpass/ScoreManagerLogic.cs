/*
 * Turns a collided object into a score change in two steps: a substring test on its name picks a
 * ScoreType, and a switch turns that type into points.
 */
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class ScoreManagerLogic
    {
        /// <summary>
        /// Returns the score of the game object which collided with the player
        /// </summary>
        /// <param name="gameObject"></param>
        /// <returns></returns>
        public static int GetScoreDifferenceValue(GameObject gameObject)
        {
            var scoreType = ScoreType.Empty;
            // Checks run in order, so the first match wins: a name holding both "BoxStar" and
            // "HeightObs" scores +2. Contains is case-sensitive, so "RotatingBox(Clone)" gives 1
            // but "rotatingbox" gives 0.
            if (gameObject.name.Contains("DropDownBox") || gameObject.name.Contains("BoxStar"))
            {
                scoreType = ScoreType.Add2Points;
            }
            else if (gameObject.name.Contains("RotatingBox"))
            {
                scoreType = ScoreType.Add1Point;
            }
            else if(gameObject.name.Contains("HeightObs"))
            {
                scoreType = ScoreType.Minus1Point;
            }
            return GetScoreDifferenceValue(scoreType);
        }

        #region Private Methods

        /// <summary>
        /// Empty and any other unlisted ScoreType fall to the default and yield 0.
        /// </summary>
        private static int GetScoreDifferenceValue(ScoreType scoreType)
        {
            switch (scoreType)
            {
                case ScoreType.Add1Point:
                {
                    return 1;
                }
                case ScoreType.Add2Points:
                {
                    return 2;
                }
                case ScoreType.Minus1Point:
                {
                    return -1;
                }
                default:
                {
                    return 0;
                }
            }
        }
        #endregion
    }
}
