/*
 * Shows a combo as "x" plus its total, enlarging the font on each hit and letting a
 * TopDownAnimator shrink it back. While a combo is active, Update copies the animator's Size into
 * the font. ClearAccumulation restores the base font and hides the text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComboTextGUIHandlerLegacy : MonoBehaviour
{
    private Text _textComp;
    private TopDownAnimator _animator;
    private int INIT_FONT = 0;
    private int INCREMENT_FONT = 9;
    private int _accumulatedPoints;
    private bool _doUpdateSize;

    void Start()
    {
        _textComp = gameObject.GetComponent<Text>();
        _animator = gameObject.GetComponent<TopDownAnimator>();
        // E.g. a base font of 30 becomes 39, and the animator is set to shrink from 39 to 30.
        INIT_FONT = _textComp.fontSize;
        _textComp.fontSize += INCREMENT_FONT;
        _animator.SetParams(_textComp.fontSize, _textComp.fontSize - INCREMENT_FONT, 0.1f);
        _textComp.enabled = false;
    }

    public void IncreaseCombo(int points)
    {
        _doUpdateSize = true;
        _textComp.enabled = true;
        // Grows by 9 only while below 90, so from 39 it steps 48, 57 … 93 and then stops; each
        // step re-aims the animator down 9.
        if (_textComp.fontSize < 90) {
            _textComp.fontSize += INCREMENT_FONT;
            _animator.SetParams(_textComp.fontSize, _textComp.fontSize - INCREMENT_FONT, 0.1f);
        }
        SetNewComboTextParams(points);
        AnimateComboText(points);
    }

    public int GetAccumulation()
    {
        return _accumulatedPoints;
    }

    public void ClearAccumulation()
    {
        _textComp.fontSize = INIT_FONT;
        _accumulatedPoints = 0;
        _textComp.enabled = false;
        _doUpdateSize = false;
    }

    private void SetNewComboTextParams(int points)
    {
        _accumulatedPoints += points;
        _textComp.text = "x" + _accumulatedPoints;
    }

    private void AnimateComboText(int points)
    {
        _textComp.color = GetComboColor(points);
        _animator.SizeDownUp();
    }

    private void Update()
    {
        if (_doUpdateSize) {
            _textComp.fontSize = (int)_animator.Size;
        }
    }

    private Color GetComboColor(int points)
    {
        // Depends on this hit's points only: 1 gray, 2 red, anything else white.
        if (points == 1)
            return Color.gray;
        if (points == 2)
            return Color.red;
        return Color.white;
    }

}
