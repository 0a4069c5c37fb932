using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Sets the path agent's trail time to "value". A trail shorter than the player's own, which
/// keeps the scene's setting, puts the game in TrailTime mode, and a longer one back to Normal.
/// </summary>
public class TrailTimeSet : GameEvent
{
    public TrailTimeSet(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        float trailTime = (float)MusicEvent.Params["value"];
        GameConfig.PlayerPathGenAgent.GetComponent<TrailRenderer>().time = trailTime;
        GameConfig.CurrentGPMode = trailTime < GameConfig.PlayerReal.GetComponent<TrailRenderer>().time
            ? GPModeElectric2D.TrailTime
            : GPModeElectric2D.Normal;
    }
}
