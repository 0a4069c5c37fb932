/*
 * When triggered, hands control to GameConfig.BurstModeTextManager.ShowBurst.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

public class BurstModeFlag : GameEvent
{
    public BurstModeFlag(MusicEvent musicEvent)
        : base(musicEvent)
    {
        
    }

    public override void ActivateSelf()
    {
        GameConfig.BurstModeTextManager.ShowBurst();
    }
}
