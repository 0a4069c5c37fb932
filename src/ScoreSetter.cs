/*
 * Builds the end-of-level summary and saves progress. Start turns the run into a correct-moves
 * percentage and writes score, best streak and percentage to the Text. It saves the level score,
 * unlocks the next level above the cutoff and posts to achievements and leaderboard. AddReward
 * repeats this with extra points.
 */
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class ScoreSetter : MonoBehaviour
{

    private const int REWARD_POINTS = 2;

	/// <summary>
	/// A level passes only when strictly above this value, so 59 fails and 60 passes.
	/// </summary>
	public static int MATCHED_MAPPING_CUTOFF = 59;

    public static void CheckShouldUnlockWithNewCutoff()
    {
    	DataUnit d = DataSaver.Load();
    	Debug.Log("0-d.levelReachedIdRelease= " + d.levelReachedIdRelease);
        // Ids above 20 take their own save path, then the data is reloaded before the cutoff
        // check.
        if (d.levelReachedIdRelease > 20)
        {
            DataSaver.SaveReachedId21Case();
        }
    	d = DataSaver.Load();
    	Debug.Log("1-d.levelReachedIdRelease= " + d.levelReachedIdRelease);
        // E.g. reached 5 with maxLevelsScores[4] of 60 saves 6; one call advances at most one
        // level.
        if (d.levelReachedIdRelease <= 20 && d.maxLevelsScores[d.levelReachedIdRelease-1] > MATCHED_MAPPING_CUTOFF)
        {
            DataSaver.SaveReachedId(d.levelReachedIdRelease + 1);
            Debug.Log("2-d.levelReachedIdRelease= " + DataSaver.Load().levelReachedIdRelease);
        }
    }

	public void Start() 
	{
		GameConfig.ScoreSetter = this;
        // When opening this scene from achievement
        if (GameConfig.Score == null)
            return;

		int matchedMapping = GameConfig.Score.GetMatchedMapping();

		SetScoreAnalysis(matchedMapping);
        SaveAndUnlockLevels(matchedMapping);
        PostToGoogleServices();
    }

    public void AddReward()
    {
        // Capped at 100, so 99 becomes 100 rather than 101.
        int matchedMapping = GameConfig.Score.GetMatchedMapping() + REWARD_POINTS;
        matchedMapping = matchedMapping <= 100 ? matchedMapping : 100;
        SetScoreAnalysis(matchedMapping, isRewarded: true);

        SaveAndUnlockLevels(matchedMapping);

        PostToGoogleServices();
    }

    private void PostToGoogleServices()
    {
        GameConfig.AchievementsController.PostToAchievement(GameConfig.Score.maxAccumulated);
        GameConfig.LeaderBoardController.PostToLeaderboard();
    }

    private void SetScoreAnalysis(float matchedMapping, bool isRewarded = false)
    {
        var strScore = GetStrScore();
        var strBestStreak = GetStrBestStreak();
        var strMatching = GetStrMatching(matchedMapping, isRewarded);
        gameObject.GetComponent<Text>().text = strScore + strBestStreak + strMatching;
    }

    private void SaveAndUnlockLevels(int matchedMapping)
    {
        // Incomplete runs save nothing and unlock nothing.
        if (GameConfig.Score.isCompleteRun)
        {
            DataSaver.SaveNewScore(new LevelScorePair(GameConfig.CurrentLevelXml.idRelease, matchedMapping));
            // E.g. level 3 at 60% unlocks 4; level 20 unlocks nothing further.
            if (matchedMapping > MATCHED_MAPPING_CUTOFF && GameConfig.CurrentLevelXml.idRelease < 20)
            {
                DataSaver.SaveReachedId(GameConfig.CurrentLevelXml.idRelease + 1);
                Debug.Log("Next level unlocked");
            }
        }
    }

    private string GetStrScore()
    {
        return "Score: " + GameConfig.Score.points + " pts";
    }

    private string GetStrBestStreak()
    {
        return ", Best Streak: +" + GameConfig.Score.maxAccumulated;
    }

    private string GetStrMatching(float matchedMapping, bool isRewarded)
    {
    	Debug.Log("matchedMapping=" + matchedMapping);

        var result = string.Empty;
        // An incomplete run shows a warning instead of a percentage, rewarded or not.
        if (!GameConfig.Score.isCompleteRun)
        {
            result = "\nWoops! Deviation from the correct path\nfor too long will result in termination and an invalid %";
        }
        else if (!isRewarded)
        {
        	result = "\nCorrect Moves: " + matchedMapping + "%";
    	}
        else
        {
            result = "\nCorrect Moves: " + matchedMapping + "%, " + REWARD_POINTS + "% Rewarded!";
        }
        return result;
    }
}
