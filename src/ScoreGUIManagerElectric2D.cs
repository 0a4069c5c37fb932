/*
 * Score display that also sends every point change through the combo text. ChangeScore maps a
 * ScoreTypeElectric2D to points, feeds them to GameConfig.ComboTextManager, which must be set
 * first, and adds them to the score. ClearAccumulation banks a bonus from the combo total, resets
 * the combo and plays the Animation.
 */
using System;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class ScoreGUIManagerElectric2D : ScoreGUIManager
{
    private float TIME_ANIMATOR = 0.5f;
    private Animation _animation;
    private Text _textComp;
    private Color ORIGIN_COLOR;
    public int maxAccum;
    private bool _isScoreIncreased;

    public ScoreGUIManagerElectric2D()
        : base()
    {
        scaleVector = new Vector3(0.9f, 1.6f, 1);
    }

    public override void Start()
    {
        GameConfig.AnimationScripts.Add(this);
        _animation = gameObject.GetComponent<Animation>();
        _textComp = gameObject.GetComponent<Text>();
        ORIGIN_COLOR = _textComp.color;
        base.Start();
    }

    public void ChangeScore(ScoreTypeElectric2D scoreType)
    {
        var points = GetPoints(scoreType);
        ChangeScore(points);
    }

    private void ChangeScore(int points)
    {
        _isScoreIncreased = true;
        GameConfig.ComboTextManager.ChangeCombo(points);
        score += points;
        ChangeScoreOnUI();
    }

    /// <summary>
    /// Unknown enum values throw ArgumentOutOfRangeException instead of scoring 0.
    /// </summary>
    private int GetPoints(ScoreTypeElectric2D scoreType)
    {
        switch (scoreType)
        {
            case ScoreTypeElectric2D.OneTurn:
                {
                    return 1;
                }
            case ScoreTypeElectric2D.DoubleTurn:
                {
                    return 2;
                }
            case ScoreTypeElectric2D.Burst:
                {
                    return 4;
                }
            case ScoreTypeElectric2D.TrialWidth:
                {
                    return 7;
                }
            case ScoreTypeElectric2D.None:
                {
                    return 0;
                }
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    private void AddCurrentAccumulation()
    {
        int accum = GameConfig.ComboTextManager.GetAccumulation();
        CheckMaxAccum(accum);
        Debug.Log("accum=" + accum);
        // Works out to about twice the combo plus its remainder mod 5, e.g. a combo of 5 gives 10
        // + 0 = 10 bonus points.
        int points = (int)(accum / 5f * 10 + accum % 5);
        points = points == 0 ? accum : points;
        ChangeScore(points);
    }

    private void CheckMaxAccum(int accum)
    {
        if (accum > maxAccum) {
            maxAccum = accum;
        }
    }

    public void ClearAccumulation()
    {
        // Runs only if something was scored since the last clear. The combo is cleared after
        // banking, so the bonus, which also passes through ChangeCombo, does not stay in it. The
        // flag is reset last because banking sets it again.
        if (_isScoreIncreased) {
            AddCurrentAccumulation();
            GameConfig.ComboTextManager.ClearAccumulation();
            _animation.Play();
            _isScoreIncreased = false;
        }
    }
}
