using UnityEngine;

public class TimeGUIManager : MonoBehaviour {

    UnityEngine.UI.Text _text;

    string _totalSongTime;

	// Use this for initialization
	void Start ()
	{
	    _text = this.gameObject.GetComponent<UnityEngine.UI.Text>();
        _totalSongTime = GameConfig.GameEventsDeployer.GetComponent<AudioSource>().clip.length.ToString();   //  audio.clip.length
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Seconds since play began, which is level start plus the start delay, and negative before
        // that. "#.0" prints 0.5 as ".5".
        _text.text = (Time.time - GameConfig.LevelActualStartTime - GameConfig.TIME_TO_START).ToString("#.0") + " sec";
	}
}
