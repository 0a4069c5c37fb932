using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Reverses the camera's rotation direction, or sets it clockwise or not as "value" says when
/// given.
/// </summary>
public class CameraRotationDirectionElectric2D : GameEvent
{
    public CameraRotationDirectionElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        CameraEffectsElectric2D cameraEffects = GameConfig.CameraEffectsElectric2D;
        cameraEffects.IsClockwiseRotation = MusicEvent.Params.Contains("value")
            ? (bool)MusicEvent.Params["value"]
            : !cameraEffects.IsClockwiseRotation;
    }
}
