/*
 * Counts down while the player is out of sync and ends the run when the countdown expires.
 * TrackerArrow starts and stops the monitor. While it runs, Update shows the remaining time and,
 * once TIME_TO_TERMINATE seconds pass, marks the run incomplete and calls EndGame. The script
 * registers in GameConfig.AnimationScripts, so InitializerManager plays its animation once at
 * level start.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharpfirstpass;

public class TerminationManager : MonoBehaviour {

    private float TIME_TO_TERMINATE = 7f;
    
    private float _terminationStartTS;

    private bool _isTerminationMonitor = false;

    private Text _text;

    // Use this for initialization
	void Start () {
        GameConfig.AnimationScripts.Add(this);
        GameConfig.TerminationManager = this;
        _text = gameObject.GetComponent<Text>();
	}

    public void StartTerminationMonitor()
    {
        // Repeated start calls keep the original start time rather than restarting the countdown.
        if (!_isTerminationMonitor)
        {
            _text.enabled = true;
            animation.Play();
            _isTerminationMonitor = true;
            _terminationStartTS = Time.time;
        }
    }

    public void StopTermination()
    {
        animation.Stop();
        _text.enabled = false;
        _isTerminationMonitor = false;
    }

    private float diff;
	// Update is called once per frame
    void Update()
    {
        if (_isTerminationMonitor)
        {
            // Example: 1.5 s after starting, 7 − 1.5 = 5.5 shows "5.5". Below one second the "#"
            // drops the leading zero, so 0.4 shows ".4".
            diff = (Time.time - _terminationStartTS);
            if (diff < TIME_TO_TERMINATE)
            {
                _text.text = "Loosing sync in " + (TIME_TO_TERMINATE - diff).ToString("#.0") + " sec";
            }
                else
            {
                ((GameEventsDeployerElectric2d)GameConfig.GameEventsDeployer).SetIsCompleteRun(false);
                ((GameEventsDeployerElectric2d)GameConfig.GameEventsDeployer).EndGame();
            }
        }
    }
}
