/*
 * Sets the camera follow smoothTime from the event's "value" float, or restores
 * CHASING_LATENCY_ORIG when a true "BackToOrig" flag is present.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

public class CameraChasingLatency : GameEvent
{
    /// <summary>
    /// Static; stays 0 until some code assigns it.
    /// </summary>
    public static float CHASING_LATENCY_ORIG;
    public CameraChasingLatency(MusicEvent musicEvent)
        : base (musicEvent)
    {
        
    }

    public override void ActivateSelf()
    {
        if (MusicEvent.Params.Contains("BackToOrig") && (bool)MusicEvent.Params["BackToOrig"])
        {
            GameConfig.CameraSmoothFollow.smoothTime = CHASING_LATENCY_ORIG;
        }
        else
        {
            GameConfig.CameraSmoothFollow.smoothTime = (float)MusicEvent.Params["value"];
        }
    }
}
