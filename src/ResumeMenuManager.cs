/*
 * Undoes the pause when clicked. It clears IsPaused, calls Play on the deployer's audio if
 * enabled, restores the time scale saved at Start, and resumes iTween. It then hides the pause
 * menu objects and itself, and shows the pause button again.
 */
using UnityEngine;

public class ResumeMenuManager : MonoBehaviour
{
    private AudioSource _audioSource;
    private float TIME_SCALE_ORIG;

    void Start()
    {
        GameConfig.ResumeMenuManager = this;
        _audioSource = GameConfig.GameEventsDeployer.GetComponent<AudioSource>();
        // The time scale is captured once at Start and restored on every resume.
        TIME_SCALE_ORIG = Time.timeScale;
    }
    void Update()
    {

    }
    #region OnMouseDown
    public void OnMouseDown()
    {
        SetIsPlay();
    }

    #endregion
    public void SetIsPlay()
    {
        if (_audioSource != null)
        {
            GameConfig.IsPaused = false;
            
            if (_audioSource.enabled)
            {
                _audioSource.Play();
            }
            Time.timeScale = TIME_SCALE_ORIG;
            iTween.Resume();

            foreach (GameObject go in GameConfig.PauseMenuManager.MenuObjects)
            {
                // Its own object is skipped here because it is hidden last, just before the pause
                // button is re-enabled.
                if (go != gameObject)
                {
                    go.SetActive(false);
                }
            }

            this.gameObject.SetActive(false);
            GameConfig.PauseMenuManager.gameObject.SetActive(true);
 
           
        }
    }

}
