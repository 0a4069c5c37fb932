using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Ramps the camera rotation up or down: as "value" says when given, else the other way round.
/// A "maxSpeed" param sets the rotation's top speed.
/// </summary>
public class CameraRotationSpeedUpDownElectric2D : GameEvent
{
    public CameraRotationSpeedUpDownElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        if (MusicEvent.Params.Contains("maxSpeed"))
            GameConfig.CameraEffectsElectric2D.SetMaxRotationSpeed((float)MusicEvent.Params["maxSpeed"]);
        if (MusicEvent.Params.Contains("value"))
            GameConfig.CameraEffectsElectric2D.ChangeSpeedUpDown((bool)MusicEvent.Params["value"]);
        else
            GameConfig.CameraEffectsElectric2D.ChangeSpeedUpDown();
    }
}
