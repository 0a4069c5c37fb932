/*
 * Base score display: Start caches the Text, registers this as GameConfig.ScoreGUIManager and
 * shows the starting score. Each collision adds the name-based difference from ScoreManagerLogic
 * and redraws the text as "N pts".
 */
using UnityEngine;
using AssemblyCSharpfirstpass;
using UnityEngine.UI;

public class ScoreGUIManager : MonoBehaviour
{
    protected int score;
    protected Text _text;
    protected Vector3 scaleVector;

    public virtual void Start()
    {
        _text = gameObject.GetComponent<Text>();
        GameConfig.ScoreGUIManager = this;
        ChangeScoreOnUI();
    }

    public int GetScore() {
        return score;
    }

    public virtual void ChangeScoreAccordingToGameObject(GameObject gameObject)
    {
        int scoreDifference = ScoreManagerLogic.GetScoreDifferenceValue(gameObject);
        score += scoreDifference;
        ChangeScoreOnUI();
    }

    protected void ChangeScoreOnUI()
    {
        _text.text = score + " pts";
    }
}
