using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Shakes the camera.
/// </summary>
public class CameraShakeElectric2D : GameEvent
{
    public CameraShakeElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        GameConfig.CameraEffectsElectric2D.ShakeCamera();
    }
}
