/*
 * Opens the Play Games leaderboard screen for the id in GameConfig.LEADERBOARD_STRING.
 */
using UnityEngine;
using GooglePlayGames;

public class LeaderboardShowManager : MonoBehaviour
{
    public void ShowLeaderBoard()
    {
        Debug.Log("Showing leaderboard");
        PlayGamesPlatform.Instance.ShowLeaderboardUI(GameConfig.LEADERBOARD_STRING);
    }
}
