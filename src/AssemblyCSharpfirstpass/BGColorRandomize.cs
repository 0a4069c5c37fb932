/*
 * At initialization, builds 200 colors by stepping hue by the golden-ratio fraction from a random
 * start, with saturation set by the current level's emotion and value 0.95. It then draws 50
 * four-color palettes whose members differ channel-wise. Each activation steps through this
 * statically shared palette list and writes the chosen palette to both camera backgrounds, the
 * path trail, the player body and the player trail. InitializeMe must run before ActivateSelf,
 * since the list is built there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using Random = System.Random;

namespace AssemblyCSharpfirstpass
{
    public class BGColorRandomize : BGColorBurst
    {
        protected static Color[] colorsRandom;
        protected static List<Color[]> distinctColorsList;
        protected static int indexDistinctColorsList;
        protected float MIN_DISTINCTIVE;
        protected Color[] selectedColors;

        #region HSV -> RGB Helper Functions

        /// <summary>
        /// HSV to RGB by sextant: i is the sector and f the position within it. Example h=0.5,
        /// s=0.75, v=0.95: i=3, f=0, p=0.2375, q=0.95, giving r=0.2375, g=0.95, b=0.95. With h of 1
        /// or more, i reaches 6, no branch matches and black is returned.
        /// </summary>
        private Color hsv_to_rgb(float h, float s, float v)
        {
            int i = (int)(h * 6);
            float f = h * 6 - i;
            float p = v * (1 - s);
            float q = v * (1 - f * s);
            float t = v * (1 - (1 - f) * s);

            float r = 0, g = 0, b = 0;

            if (i == 0)
            {
                r = v;
                g = t;
                b = p;
            }

            if (i == 1)
            {
                r = q;
                g = v;
                b = p;
            }

            if (i == 2)
            {
                r = p;
                g = v;
                b = t;
            }

            if (i == 3)
            {
                r = p;
                g = q;
                b = v;
            }

            if (i == 4)
            {
                r = t;
                g = p;
                b = v;
            }

            if (i == 5)
            {
                r = v;
                g = p;
                b = q;
            }

            Color res = new Color(r,g,b);
            return res;
        }

        /// <summary>
        /// Emotions other than the four listed throw ArgumentOutOfRangeException, which aborts
        /// InitializeMe.
        /// </summary>
        float GetSvalueAccordingToSongType(EmotionType emotion)
        {
            switch (emotion)
            {
                case EmotionType.Happy:
                    return 0.75f;
                case EmotionType.Calm:
                    return 0.70f;
                case EmotionType.Epic:
                    return 0.8f;
                case EmotionType.Crazy:
                    return 0.85f;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        public BGColorRandomize(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        public override void InitializeMe()
        {
            base.InitializeMe();
            Debug.Log("BGColorRandomize Initialized.");

            colorsRandom = new Color[200]; 

            float phi = 0.618034f;
            float hRandomSeed = UnityEngine.Random.value;
            float SValue = GetSvalueAccordingToSongType(GameConfig.CurrentLevelXml.emotion);
            for (int i = 0; i < colorsRandom.Length; i++)
            {
                // Adding 0.618034 and wrapping spreads consecutive hues apart: from 0.5 the hues
                // go 0.118034, 0.736068, 0.354102.
                hRandomSeed += phi;
                hRandomSeed %= 1;
                Color c = hsv_to_rgb(hRandomSeed, SValue, 0.95f);
                colorsRandom[i] = c;
            }

            // populate distinct colors matrix
            distinctColorsList = new List<Color[]>();
            int currentIndex = 0;
            for (int k = 0; k < 50; k++)
            {
                currentIndex++;
                // Start indices run 1..50; the modulus is 196 (200 minus 4), the same window
                // SelectDistinctColors wraps in.
                currentIndex = currentIndex % (colorsRandom.Length - 4);
                distinctColorsList.Add(SelectDistinctColors(colorsRandom, currentIndex, 4));            
            }
        }


        public override void ActivateSelf()
        {
            RandomizeColors();
        }

        protected virtual void RandomizeColors()
        {
            // The index advances both before and after the lookup, so successive activations use
            // palettes 1, 3, 5 … 49 and then wrap back to 1. The index is static and shared by all
            // instances.
            indexDistinctColorsList++;
            indexDistinctColorsList = indexDistinctColorsList % distinctColorsList.Count;
            selectedColors = distinctColorsList[indexDistinctColorsList];
            indexDistinctColorsList++;
            SetColors(selectedColors);
        }

        /// <summary>
        /// Expects at least four entries: 0 to both camera backgrounds, 1 to the path trail, 2 to
        /// the player body, 3 to the player trail.
        /// </summary>
        protected void SetColors(Color[] selectedColors)
        {
            GameConfig.CameraBG.backgroundColor = selectedColors[0];
            GameConfig.CameraMain.backgroundColor = selectedColors[0];
            playerPathGenTrailRenderer.material.color = selectedColors[1];
            playerRealMeshRenderer.material.color = selectedColors[2];
            playerRealTrailRenderer.material.color = selectedColors[3];
        }

        /// <summary>
        /// Walks forward from startingIndex + 1, wrapping modulo cR.Length - count, and keeps each
        /// candidate that IsDistinctive accepts against those kept so far. It returns once count
        /// colors are kept. After 101 passes without reaching count, it returns a fixed gray,
        /// yellow, blue, cyan palette instead.
        /// </summary>
        public Color[] SelectDistinctColors(Color[] cR, int startingIndex, int count)
        {
            int currentIndex = startingIndex;
            List<Color> currentSelecteds = new List<Color>();
            int whileIndex = 0;
            while (true)
            {
                currentIndex++;
                currentIndex = currentIndex % (cR.Length - count);
                if (IsDistinctive(currentSelecteds, cR[currentIndex]))
                    currentSelecteds.Add(cR[currentIndex]);
                if (currentSelecteds.Count == count)
                    break;

                whileIndex++;
                if (whileIndex > 100)
                {
                    Color[] rColors = new Color[4];
                    rColors[0] = Color.gray;
                    rColors[1] = Color.yellow;
                    rColors[2] = Color.blue;
                    rColors[3] = Color.cyan;
                    return rColors;
                }
            }

            return currentSelecteds.ToArray();
        }

        /// <summary>
        /// c2 is accepted only if, for every color already chosen, at least one channel differs by
        /// more than MIN_DISTINCTIVE. An empty list accepts anything, so the first candidate is
        /// always kept.
        /// </summary>
        private bool IsDistinctive(List<Color> currentSelected, Color c2)
        {
            foreach (var c1 in currentSelected)
            {
                if(Math.Abs(c1.r - c2.r) > MIN_DISTINCTIVE)
                    continue;
                if (Math.Abs(c1.g - c2.g) > MIN_DISTINCTIVE)
                    continue;
                if (Math.Abs(c1.b - c2.b) > MIN_DISTINCTIVE)
                    continue;
                return false;
            }
            return true;
        }
    }
}
