using UnityEngine;
using AssemblyCSharpfirstpass;

/// <summary>
/// Places an obstacle where the path agent is, and removes it after 5 s.
/// </summary>
public class E2DObstacle : GameEvent
{
    private GameObject gameGeometry;

    public E2DObstacle(MusicEvent musicEvent)
        : base(musicEvent)
    {
        gameGeometry = Resources.Load("E2DObstacle") as GameObject;
    }

    public override void ActivateSelf()
    {
        GameObject go = Instantiate(gameGeometry, GameConfig.PlayerPathGenAgent.transform.position, Quaternion.identity) as GameObject;
        Destroy(go, 5f);
    }
}
