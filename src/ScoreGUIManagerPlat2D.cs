/*
 * Rewards streaks: every positive hit starts or restarts a two-second timer, and any zero or
 * negative hit cancels it. Update pays 5 points and shows the reward image once two seconds pass
 * after the last positive hit.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharpfirstpass;

public class ScoreGUIManagerPlat2D : ScoreGUIManager
{
    private const float TIME_STREAK = 2;
    public RewardImageHandler _rewardHandler;
    private float _startTimeUpScoring = -1;

    public ScoreGUIManagerPlat2D()
        : base()
    {
        scaleVector = new Vector3(1.7f, 2.9f, 1);
    }

    public override void Start()
    {
        // Needs a GameObject named "ImageCombo" carrying a RewardImageHandler.
        _rewardHandler = GameObject.Find("ImageCombo").GetComponent<RewardImageHandler>();
        base.Start();
    }

    public override void ChangeScoreAccordingToGameObject(GameObject gameObject)
    {
        int scoreDifference = ScoreManagerLogic.GetScoreDifferenceValue(gameObject);
        Debug.Log("scoreDiff=" + scoreDifference);
        if (scoreDifference > 0) {
            _startTimeUpScoring = Time.time;
            Debug.Log("_startTimeUpScoring=" + _startTimeUpScoring);
        }
        else {
            _startTimeUpScoring = -1;
        }
        score += scoreDifference;
        ChangeScoreOnUI();
    }

    private void Update()
    {
        // -1 means no streak; e.g. a lone hit at t=10 pays on the first frame past t=12, and the
        // reset pays it once.
        if (_startTimeUpScoring != -1 && Time.time - _startTimeUpScoring > TIME_STREAK) {
            _rewardHandler.ShowRewardMessage();
            _startTimeUpScoring = -1;
            score += 5;
            ChangeScoreOnUI();
        }
    }

}
