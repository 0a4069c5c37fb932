using UnityEngine;
using UnityEngine.UI;

public class BurstModeTextManager : MonoBehaviour {

    private Animation _animation;
    private Text _text;
    private Vector2 scaleVector = new Vector2(1.2f, 1.4f);

	// Use this for initialization
	void Start () {
	    // Requires GameConfig.AnimationScripts to exist already; InitializerManager.Start creates
	    // it. Registration makes InitializerManager.AnimateOnce clear this text and play its
	    // animation once.
	    GameConfig.AnimationScripts.Add(this);
        GameConfig.BurstModeTextManager = this;
	    _animation = gameObject.GetComponent<Animation>();
	    _text = gameObject.GetComponent<Text>();
	    // Stops any auto-play, so the animation runs only from ShowBurst or AnimateOnce.
	    _animation.Stop();
	}

    public void ShowBurst()
    {
        _text.text = "Approaching Burst Mode";
        _animation.Play();
    }
}
