/*
 * Keeps one music object alive across scene loads and carries its playback position in a static
 * field. Update records the time each frame, and Start resumes from it, or from 0 when isRestart
 * is set.
 */
using UnityEngine;

public class MusicSingleton02 : MonoBehaviour
{
    static float currentMusicTime = 0;
    public bool isRestart = false;

    static GameObject instance = null;
    static bool isAlreadyInstance = false;

    void Awake()
    {
        Debug.Log("instance, LoadedLevel=" + Application.loadedLevelName);
        // Any later copy is destroyed, so the first one keeps playing.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this.gameObject;
            DontDestroyOnLoad(this.gameObject);
        }

    }

    // Use this for initialization
    void Start()
    {
        if (isRestart)
        {
            currentMusicTime = 0;
        }

        this.audio.time = currentMusicTime;
        Debug.Log("Singleton Audio Clip=" + currentMusicTime);
    }

    // Update is called once per frame
    void Update()
    {
        currentMusicTime = this.audio.time;
    }


}
