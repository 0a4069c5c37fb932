/*
 * Shows a reward image briefly: Start scales it to 2 and hides it. ShowRewardMessage reveals it
 * and pulses its scale toward scaleVector with an iTween ping-pong of 0.3 seconds. It deactivates
 * the whole GameObject 1.5 seconds later.
 */
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class RewardImageHandler : MonoBehaviour
{
    protected int score;
    protected Vector3 scaleVector;

    private void Start()
    {
        gameObject.GetComponent<RectTransform>().localScale = new Vector3(2, 2, 2);
        gameObject.GetComponent<Image>().enabled = false;
    }

    public void ShowRewardMessage()
    {
        gameObject.GetComponent<Image>().enabled = true;
        iTween.ScaleTo(gameObject, iTween.Hash(
           "scale", scaleVector,
          "loopType", iTween.LoopType.pingPong,
          "time", 0.3f));

        StartCoroutine(GUITextAnim.DisableGuiAfterSeconds(gameObject, 1.5f));
    }
}
