using UnityEngine;

public class MusicSingleton : MonoBehaviour
{
    static GameObject _singleton = null;

    /// <summary>
    /// The first instance to wake becomes the shared one and survives scene loads.
    /// </summary>
    public void SetSingleton()
    {
        if (_singleton == null)
        {
            _singleton = this.gameObject;
            DontDestroyOnLoad(this.gameObject);
        }
        else if (_singleton != this.gameObject)
        {
            // A copy arriving with a newly loaded scene goes, so the music plays once.
            Destroy(this.gameObject);
        }

    }
    void Awake()
    {
        SetSingleton();
    }

	// Use this for initialization
	void Start () {
	    Debug.Log("Singleton Audio Clip=" + _singleton.audio.time);
        // Copies the shared instance's playback time; on the shared instance itself this changes
        // nothing. Awake has set _singleton by the time Start runs.
        this.audio.time = _singleton.audio.time;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
