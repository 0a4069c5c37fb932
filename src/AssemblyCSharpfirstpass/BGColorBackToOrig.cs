/*
 * Puts the player trails, player mesh and background camera back to the colors that
 * BGColorBurst.InitializeMe captured in its static fields. InitializeMe has to have run first, or
 * the renderers are still null.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BGColorBackToOrig : BGColorBurst
    {
        float timeColorify = 0.2f;

        public BGColorBackToOrig(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        public override void ActivateSelf()
        {
            // PlayerRealTrail
            playerRealTrailRenderer.material.color = ColorPlayerRealTrailOrig;

            // PlayerRealMesh
            playerRealMeshRenderer.material.color = ColorPlayerRealBodyOrig;

            // PlayerPathGenTrail
            playerPathGenTrailRenderer.material.color = ColorPlayerPathGenTrailOrig;

            // Background color
            GameConfig.CameraBG.backgroundColor = ColorBgOrig;
        }


    }
}
