using UnityEngine;

public class LeaderboardController : MonoBehaviour
{
    // Use this for initialization

    private void Start()
    {
        GameConfig.LeaderBoardController = this;
    }

    /// <summary>
    /// Requires sign-in. Posts the average of the saved per-level scores, scaled by 100 and
    /// truncated to a long; e.g. 12.3456 becomes 1234.
    /// </summary>
    public void PostToLeaderboard()
    {
        if (GameConfig.IsAlreadySignedIn)
        {
            var scores = DataSaver.Load().maxLevelsScores;

            var avgScore = (long) (GetAvg(scores)*100);
            Social.ReportScore(avgScore, GameConfig.LEADERBOARD_STRING,
                success =>
                {
                    if (success)
                    {
                        Debug.Log("Posted to leaderboard!");
                    }
                    else
                    {
                        Debug.Log("Not posted to leaderboard.");
                    }
                });
        }
    }

    /// <summary>
    /// Reads the first 10 scores in the free version or the first 20 otherwise, so the array must
    /// hold at least that many.
    /// </summary>
    public static float GetAvg(float[] scores)
    {
        var avg = 0f;
        if (GameConfig.IsFreeVersion)
        {
            for (var i = 0; i < 10; i++)
            {
                avg += scores[i];
            }
            avg /= 10f;
        }
        else
        {
            for (var i = 0; i < 20; i++)
            {
                avg += scores[i];
            }
            avg /= 20f;
        }
        // The format string rounds to four decimals; e.g. 5.123456 gives "005.1235" and then
        // 5.1235.
        return float.Parse(avg.ToString("#000.0000"));
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
