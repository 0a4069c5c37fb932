using System.Collections;
using UnityEngine;

public class AutomatedTransitionController : MonoBehaviour
{
    /// <summary>
    /// The target scene and delay are public fields, so each scene can set them in the inspector;
    /// the defaults move to SceneIntro after 2 seconds.
    /// </summary>
    public string NewScene = "SceneIntro";
    public float AfterSec = 2f;

    // Use this for initialization
    public void Start()
    {
        StartCoroutine(ActivateSceneTransition());
    }

    private IEnumerator ActivateSceneTransition()
    {
        yield return new WaitForSeconds(AfterSec);
        // The transitions object is looked up by name when the delay ends, so it must exist in the
        // scene at that moment.
        GameObject.Find("TransitionsController").GetComponent<TransitionsController>().SetTransition(
            NewScene, 0, 0);
    }
}
