/*
 * Resets GameConfig's per-level state in Start. On its first Update it performs setup that needs
 * other components to have registered: it removes the object named AudioLooperController and plays
 * each registered animation once. It also initializes the first BGColorBurst and BGColorRandomize
 * events, records the player's starting color and the camera latency, and links the pause menu to
 * the player. It then deactivates itself, so this work runs once.
 */
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class InitializerManager : MonoBehaviour
{
    private bool firstTime = true;

    private void Start()
    {
        // A fresh list for each level; BurstModeTextManager and TerminationManager add themselves
        // to it in their Start.
        GameConfig.AnimationScripts = new System.Collections.Generic.List<MonoBehaviour>();
        GameConfig.LevelActualStartTime = Time.time;
        GameConfig.DoUpdate = true;
        GameConfig.IsPaused = false;
        GameConfig.CurrentGPMode = GPModeElectric2D.Normal;
    }

    // Update is called once per frame
    private void Update()
    {
        // Deferred to the first frame so that scene components' Start methods have already filled
        // GameConfig.
        if (firstTime)
        {
            Destroy(GameObject.Find("AudioLooperController"));
            AnimateOnce();
            firstTime = false;
            var gesList = GameObject.Find("GameEventsDeployer").GetComponent<GameEventsDeployer>().gameEvents;
            foreach (var ge in gesList)
            {
                if (ge is BGColorBurst)
                {
                    ((BGColorBurst) ge).InitializeMe();
                    // Only the first matching event is initialized; later ones of the same type
                    // are left as they are.
                    break;
                }
            }

            foreach (var ge in gesList)
            {
                if (ge is BGColorRandomize)
                {
                    ((BGColorRandomize) ge).InitializeMe();
                    break;
                }
            }
            ((GameEventsDeployerElectric2d) GameConfig.GameEventsDeployer).playerOriginColor = GameConfig.PlayerReal.renderer.material.color;
            // Deactivating stops further Update calls, and firstTime already prevents a rerun.
            gameObject.SetActive(false);
            GameConfig.ResumeMenuManager.SetIsPlay();
            CameraChasingLatency.CHASING_LATENCY_ORIG = GameConfig.CameraSmoothFollow.smoothTime;
            GameConfig.PlayerReal.GetComponent<PlayerManagerElectric2D>().pauseManagerTransform
                = GameConfig.PauseMenuManager.gameObject.transform;
        }
    
    }

    private void AnimateOnce()
    {
        foreach (var mb in GameConfig.AnimationScripts)
        {
            // Each registered script must carry both Animation and Text components; the text is
            // cleared and shown before the animation plays.
            var anim = mb.gameObject.GetComponent<Animation>();
            var txt = mb.gameObject.GetComponent<Text>();
            txt.text = string.Empty;
            txt.enabled = true;
            anim.Play();
        }
    }
}
