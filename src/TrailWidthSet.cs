using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Sets the path agent's trail width to "value".
/// </summary>
public class TrailWidthSet : GameEvent
{
    public TrailWidthSet(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        GameConfig.PlayerPathGenAgent.GetComponent<TrailRenderer>().startWidth = (float)MusicEvent.Params["value"];
    }
}
