/*
 * Base class for the background color events. InitializeMe caches the player renderers and
 * snapshots their colors, plus the background camera color, into static fields that every subclass
 * reads. Because these are static, InitializeMe must run once before any ActivateSelf here or in a
 * subclass, and a later call replaces the remembered originals. ActivateSelf alternates both
 * camera backgrounds between black and white and gives the path-generation trail the opposite
 * color. It also paints the player body red and matches the player trail to the background.
 */
using System;
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BGColorBurst : GameEvent
    {
        protected static Color[] Colors = new Color[]
                                         { 
                                             Color.red,
                                             Color.black,
                                             Color.white 
                                         };

        protected static int _indexColors = 0;

        public static Color ColorBgOrig;
        /// <summary>
        /// Static, so the black/white alternation in ActivateSelf is shared by every instance of
        /// this class and of subclasses that use it.
        /// </summary>
        protected static Color playerRealColorTo = Color.red;
        protected static Color bgColorTo = Color.black;
        protected static Color playerPathGenColor = Color.white;


        #region Colors Originais -- inicializar 1o
        protected static TrailRenderer playerPathGenTrailRenderer;
        public static Color ColorPlayerPathGenTrailOrig;

        public static Color ColorPlayerRealBodyOrig;

        public static Color ColorPlayerRealTrailOrig;
        protected static TrailRenderer playerRealTrailRenderer;
        protected static MeshRenderer playerRealMeshRenderer;
        #endregion

        public virtual void InitializeMe()
        {
            playerPathGenTrailRenderer = GameConfig.PlayerPathGenAgent.GetComponent<TrailRenderer>();

            playerRealTrailRenderer = GameConfig.PlayerReal.GetComponent<TrailRenderer>();
            playerRealMeshRenderer = GameConfig.PlayerReal.GetComponent<MeshRenderer>();

            ColorPlayerRealBodyOrig = playerRealMeshRenderer.material.color;
            ColorPlayerRealTrailOrig = playerRealTrailRenderer.material.color;
            ColorPlayerPathGenTrailOrig = playerPathGenTrailRenderer.material.color;
            ColorBgOrig = GameConfig.CameraBG.backgroundColor;
        }

        public BGColorBurst(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        public override void ActivateSelf()
        {
            // Example: bgColorTo black becomes white, so playerPathGenColor becomes black; the
            // next activation reverses both.
            bgColorTo = bgColorTo == Color.black ? Color.white : Color.black;
            playerPathGenColor = bgColorTo == Color.black ? Color.white : Color.black;

            GameConfig.CameraMain.backgroundColor = bgColorTo;          // because of the good ScreenSaver double deltaPos effect
            GameConfig.CameraBG.backgroundColor = bgColorTo;

            // PlayerPathGenTrail
            playerPathGenTrailRenderer.material.color = playerPathGenColor;

            // PlayerRealMesh
            playerRealMeshRenderer.material.color = playerRealColorTo;

            // PlayerRealTrail
            playerRealTrailRenderer.material.color = bgColorTo; 
        }

        /// <summary>
        /// Picks four colors with each RGB channel drawn from UnityEngine.Random.value in [0, 1]
        /// and alpha left at 1. It applies them to background, path trail, player body and player
        /// trail in that order.
        /// </summary>
        void RandomizeColors()
        {
            // randomize 4 colors
            Color[] randColors = new Color[4];
            for (int i = 0; i < randColors.Length; i++)
            {
                randColors[i] = new Color(UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value);
            }

            GameConfig.CameraBG.backgroundColor      =randColors[0];  // bkground
            playerPathGenTrailRenderer.material.color=randColors[1];
            playerRealMeshRenderer.material.color    =randColors[2];
            playerRealTrailRenderer.material.color   =randColors[3];
        }
    }
}
