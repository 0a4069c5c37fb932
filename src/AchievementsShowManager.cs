/*
 * Opens the Play Games achievements screen when ShowAchievements is called.
 */
using UnityEngine;
using GooglePlayGames;

public class AchievementsShowManager : MonoBehaviour
{
    public void ShowAchievements()
    {
        Debug.Log("Showing Achievements");
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }
}
