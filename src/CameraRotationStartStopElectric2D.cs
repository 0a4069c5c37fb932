using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Starts or stops the camera rotation: as "value" says when given, else the other way round.
/// A "maxSpeed" param sets the rotation's top speed.
/// </summary>
public class CameraRotationStartStopElectric2D : GameEvent
{
    public CameraRotationStartStopElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        if (MusicEvent.Params.Contains("value"))
            GameConfig.CameraEffectsElectric2D.CameraRotationStartStop((bool)MusicEvent.Params["value"]);
        else
            GameConfig.CameraEffectsElectric2D.CameraRotationStartStop();
        if (MusicEvent.Params.Contains("maxSpeed"))
            GameConfig.CameraEffectsElectric2D.SetMaxRotationSpeed((float)MusicEvent.Params["maxSpeed"]);
    }
}
