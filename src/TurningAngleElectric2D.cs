using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Sets the path agent's turning angle to "value" degrees.
/// </summary>
public class TurningAngleElectric2D : GameEvent
{
    public TurningAngleElectric2D(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        GameConfig.PlayerPathGenAgent.GetComponent<PlayerManagerElectric2DGenAgent>().SetTurningAngle((float)MusicEvent.Params["value"]);
    }
}
