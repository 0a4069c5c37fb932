using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Zooms the camera in and back out.
/// </summary>
public class CameraZoomDownUpElectric2D : GameEvent
{
    public CameraZoomDownUpElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        GameConfig.CameraEffectsElectric2D.SizeDownUp();
    }
}
