/*
 * Applies four colors from the event's "Colors" parameter: 0 to the player body, 1 to the player
 * trail, 2 to the path trail and 3 to the background camera. It then calls InitializeMe so these
 * become the originals BGColorBackToOrig restores. The renderers must already be cached by an
 * earlier InitializeMe.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BGColorSetParams : BGColorBurst
    {
        private Color[] _bgColor;
        public BGColorSetParams(MusicEvent musicEvent)
            : base(musicEvent)
        {
            _bgColor = this.MusicEvent.Params["Colors"] as Color[];
        }

        public override void ActivateSelf()
        {
            // PlayerPathGenTrail
            playerPathGenTrailRenderer.material.color = _bgColor[2];

            // PlayerRealMesh
            playerRealMeshRenderer.material.color = _bgColor[0];

            // PlayerRealTrail
            playerRealTrailRenderer.material.color = _bgColor[1];

            // Background color
            GameConfig.CameraBG.backgroundColor = _bgColor[3];

            // change base colors
            InitializeMe();
        }
    }
}
