/*
 * Pauses the game when clicked: it sets GameConfig.IsPaused, pauses iTween, sets Time.timeScale to
 * 0, pauses the audio if enabled, shows the menu objects, and hides itself. Start registers this
 * component in GameConfig so ResumeMenuManager can reach it.
 */
using UnityEngine;

public class PauseMenuManager : MonoBehaviour
{
    private AudioSource _audioSource;
    public GameObject[] MenuObjects;

    void Start()
    {
        GameConfig.PauseMenuManager = this;
        _audioSource = GameConfig.GameEventsDeployer.GetComponent<AudioSource>();
    }
    void Update()
    {

    }
    #region OnMouseDown
    public void OnMouseDown()
    {
        SetIsPause();
    }

    #endregion

    private void SetIsPause()
    {
        // If the events deployer has no AudioSource, the click does nothing.
        if (_audioSource != null)
        {
            GameConfig.IsPaused = true;
            iTween.Pause();
            Time.timeScale = 0;
            if (_audioSource.enabled)
            {
                _audioSource.Pause();
            }

            foreach (GameObject go in MenuObjects)
            {
                go.SetActive(true);
            }

            gameObject.SetActive(false);
        }

    }
}
