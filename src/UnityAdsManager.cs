using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads on the results scene: a video watched to the end adds the reward to the
/// level's correct moves.
/// </summary>
public class UnityAdsManager : MonoBehaviour
{
    private const string REWARDED_PLACEMENT = "rewardedVideo";

    private void Start()
    {
        GameConfig.UnityAdsManager = this;
        Advertisement.Initialize(GameConfig.UNITY_ADS_ID);
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady(REWARDED_PLACEMENT))
        {
            Advertisement.Show(REWARDED_PLACEMENT, new ShowOptions { resultCallback = HandleShowResult });
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            GameConfig.ScoreSetter.AddReward();
        }
    }
}
