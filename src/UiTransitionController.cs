/*
 * Base click handler for scene buttons. It first resumes play if a ResumeMenuManager is
 * registered, so the time scale and audio are restored. It then pulses the button red and asks the
 * TransitionsController object to load NewScene after a 0.2-second fade.
 */
using UnityEngine;

public class UiTransitionController : MonoBehaviour
{
	/// <summary>
	/// Defaults to SceneIntro, and subclasses overwrite it in Start.
	/// </summary>
	public string NewScene = "SceneIntro";

    public virtual void OnMouseDown()
    {
        Debug.Log("Clicked!");

        if (GameConfig.ResumeMenuManager != null)
        {
            GameConfig.ResumeMenuManager.SetIsPlay();
        }

        ActivateSceneTransition();
    }

    public void ActivateSceneTransition()
    {
        iTween.ColorTo(gameObject, iTween.Hash("color", Color.red, "looptype", "pingPong", "time", 0.3f));
        GameObject.Find("TransitionsController").GetComponent<TransitionsController>().SetTransition(NewScene, 0, 0.2f);
    }
}
