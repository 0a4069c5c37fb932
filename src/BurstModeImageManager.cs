using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class BurstModeImageManager : MonoBehaviour
{
    private Vector2 scaleVector = new Vector2(1.2f, 1.4f);

    // Use this for initialization
    private void Start()
    {
        // Starts hidden until ShowBurst is called.
        gameObject.SetActive(false);
    }

    public void ShowBurst()
    {
        gameObject.SetActive(true);
        // Pulses between the current scale and (1.2, 1.4), taking 0.3 s per leg of the ping-pong
        // loop.
        iTween.ScaleTo(gameObject, iTween.Hash("scale",
            scaleVector, "loopType", iTween.LoopType.pingPong, "time", .3f));
        // With TIME_BURST_MODE at 3, this passes 2.5 s.
        StartCoroutine(GUITextAnim.DisableGuiAfterSeconds(gameObject, GameConfig.TIME_BURST_MODE - .5f));
    }
}
