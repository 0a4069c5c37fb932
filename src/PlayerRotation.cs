using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Turns the path agent. Where it turns is the event's target: the point at which the player must
/// turn too.
/// </summary>
public class PlayerRotation : GameEvent
{
    public Vector3 Target;

    public PlayerRotation(MusicEvent musicEvent)
        : base(musicEvent)
    {

    }

    public override void ActivateSelf()
    {
        GameConfig.PlayerPathGenAgent.GetComponent<PlayerManagerElectric2DGenAgent>().SwitchDirection();
        Target = GameConfig.PlayerPathGenAgent.transform.position;
    }
}
