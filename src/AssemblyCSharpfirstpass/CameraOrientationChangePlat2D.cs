/*
 * Rotates the CameraController object by 90 degrees about z over 0.2 s, measured from its current
 * angle, so each activation adds another quarter turn.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class CameraOrientationChangePlat2D : GameEvent
    {
        public CameraOrientationChangePlat2D(MusicEvent musicEvent) : base(musicEvent)
        {

        }

        public override void ActivateSelf()
        {
            GameObject cameraController = GameObject.Find("CameraController");
            iTween.RotateTo(cameraController, iTween.Hash("z", cameraController.transform.eulerAngles.z + 90, "time", 0.2f));
        }
    }
}
