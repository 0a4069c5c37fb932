/*
 * Animates the block along z at start. It first moves almost instantly to z = 2, then drops to 0.4
 * over 1 to 2 seconds. After the drop ends it ping-pongs endlessly between 0.4 and 0.35, with each
 * leg lasting 3.5 to 4.5 seconds.
 */
using UnityEngine;

public class UiBlockController : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(gameObject, iTween.Hash("z", 2f, "time", 0.01f));
        float timeToOpen1 = (1.0f + Random.value * 1f);
        iTween.MoveTo(gameObject, iTween.Hash("z", 0.4f, "easeType", "easeInOutBack", "delay", 0.02f, "time", timeToOpen1));
        float timeToOpen2 = (1.0f + Random.value + 2.5f);
        iTween.MoveTo(gameObject, iTween.Hash("z", 0.35f, "easeType", "easeInOutBack", "looptype", "pingPong", "delay", 0.2f + timeToOpen1, "time", timeToOpen2));
    }
}
