/*
 * Shows the running combo total as colored text. Start registers this as
 * GameConfig.ComboTextManager and in GameConfig.AnimationScripts and hides the text. ChangeCombo
 * adds each call's points to the total and plays the attached Animation. GetAccumulation and
 * ClearAccumulation let the score manager read and reset the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboTextGUIHandler : MonoBehaviour
{
    private Text _textComp;
    private Animation _animation;
    private string _sign;
    private int _accumulatedPoints;

    void Start()
    {
        GameConfig.AnimationScripts.Add(this);
        GameConfig.ComboTextManager = this;
        _animation = gameObject.GetComponent<Animation>();
        _textComp = gameObject.GetComponent<Text>();
        _textComp.enabled = false;
    }

    public void ChangeCombo(int points)
    {
        SetNewComboTextParams(points);
        AnimateComboText(points);
    }

    public int GetAccumulation()
    {
        return _accumulatedPoints;
    }

    public void ClearAccumulation()
    {
        _accumulatedPoints = 0;
    }

    /// <summary>
    /// Color follows this call's points, not the total: 0 is white with no sign, up to 3 yellow, 4
    /// to 7 red, above 7 magenta, and negatives land in the yellow branch. E.g. total 5 then
    /// ChangeCombo(2) shows "+7" in yellow.
    /// </summary>
    private void SetNewComboTextParams(int points)
    {
        if (points == 0) {
            _sign = string.Empty;
            _textComp.color = Color.white;
        } else if (points <= 3) {
            _sign = "+";
            _textComp.color = Color.yellow;
        } else if (points <= 7) {
            _sign = "+";
            _textComp.color = Color.red;
        } else if (points > 7) {
            _sign = "+";
            _textComp.color = Color.magenta;
        }
        _accumulatedPoints += points;
        _textComp.text = _sign + _accumulatedPoints;
    }

    private void AnimateComboText(int points)
    {
        _animation.Play();
    }
}
