/*
 * Runs scene changes. SetTransition starts two coroutines that run in parallel. One waits
 * delayCurrSceneToFade and then works on the current scene's objects. The other loads the new
 * scene once the delay plus the fade time have passed. Awake registers the instance in
 * GameConfig.TransitionsController.
 */
using UnityEngine;
using System.Collections;

public class TransitionsController : MonoBehaviour
{
    public void Awake()
    {
        GameConfig.TransitionsController = this;
    }

    public void SetTransition(string sceneToLoad, float delayCurrSceneToFade, float timeCurrSceneFade)
    {
        StartCoroutine(SetCurrentScenePropertiesForAll(delayCurrSceneToFade, timeCurrSceneFade));
        // The load waits for the delay plus the fade time, so 0 and 0.2 give 0.2 seconds and the
        // fade can run to its end first.
        StartCoroutine(SetNewSceneProperties(sceneToLoad, delayCurrSceneToFade + timeCurrSceneFade));
    }

    IEnumerator SetNewSceneProperties(string sceneToLoad, float delayToScene)
    {
        yield return new WaitForSeconds(delayToScene);
        Application.LoadLevel(sceneToLoad);
    }

    IEnumerator SetCurrentScenePropertiesForAll(float delayToFade, float fadeTime)
    {
        yield return new WaitForSeconds(delayToFade);

        Object[] gameObjs = FindObjectsOfType(typeof(MonoBehaviour));
        for (int i = 0; i < gameObjs.Length; i++)
        {
            if (gameObjs[i] is GameObject)
            {
                iTween.Stop(gameObjs[i] as GameObject);
                iTween.MoveTo(gameObjs[i] as GameObject, iTween.Hash("z", 20, "easeType", "easeInOutBack", "time", fadeTime));
                Destroy(gameObjs[i], Mathf.Abs(fadeTime - 0.1f));
            }
        }
    }

    /// <summary>
    /// Fades out by tag. Objects tagged GUIText are tinted white within 0.2 seconds. Objects with
    /// the other five tags move to z = 20 along an easeInOutBack curve over fadeTime.
    /// </summary>
    IEnumerator SetCurrentSceneProperties(float delayToFade, float fadeTime)
    {
        yield return new WaitForSeconds(delayToFade);

        string[] tags = new string[] { "GUIText", "PMStar", "PMBlock", "PMPlayer", "PMGridCell", "PMGridCellBoundry" };

        for (int i = 0; i < tags.Length; i++)
        {
            GameObject[] gameObjs = GameObject.FindGameObjectsWithTag(tags[i]);

            for (int j = 0; j < gameObjs.Length; j++)
            {
                // Each object's running tweens are stopped first, so the new tween is not
                // overridden by an older one.
                iTween.Stop(gameObjs[j]);

                if (tags[i] == "GUIText")
                {
                    iTween.ColorTo(gameObjs[j], iTween.Hash("color", Color.white, "time", 0.2f));
                }
                else
                {
                    iTween.MoveTo(gameObjs[j], iTween.Hash("z", 20, "easeType", "easeInOutBack", "time", fadeTime));
                }
            }
        }
    }


}
