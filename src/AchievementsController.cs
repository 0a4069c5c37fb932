/*
 * Turns an accumulated streak count into an achievement tier, keeps the highest tier reached in
 * saved data, and reports tiers to the Social platform once the player is signed in.
 * PostToAchievement maps the count through GetAchievementType and compares it with the saved tier
 * using IsBiggerAType, saving only an upgrade. GetAchievementGoogleServiceString supplies the id
 * that PostToGooglePlayServices reports. The instance registers itself in GameConfig so the
 * sign-in code can repost the stored tier.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine;

public class AchievementsController : MonoBehaviour
{
    // Use this for initialization

    private void Start()
    {
        // Registration lets other code reach this instance through
        // GameConfig.AchievementsController.
        GameConfig.AchievementsController = this;
    }

    public void PostToAchievement(int accumulated)
    {
        Debug.Log("Accumulated=" + accumulated);
        var currentAType = DataSaver.Load().aTypeSoFar;
        var newAType = GetAchievementType(accumulated);

        // Example: with Streak150 saved and an accumulated count of 120, the new tier is
        // Streak100; its index 1 is below 2, so nothing is saved. The report below still sends the
        // new tier, not the saved one.
        if (IsBiggerAType(newAType, currentAType))
            DataSaver.SaveAchievementType(newAType);
        PostToGooglePlayServices(newAType);
    }

    public static bool IsBiggerAType(AchievementType newAType, AchievementType currAType)
    {
        // The order of this list defines rank; a tier missing from it gets IndexOf -1 and ranks
        // below None.
        var allTypes = new List<AchievementType>
        {
            AchievementType.None,
            AchievementType.Streak100,
            AchievementType.Streak150,
            AchievementType.Streak200,
            AchievementType.Streak250,
            AchievementType.Streak300
        };
        var currAIndex = allTypes.IndexOf(currAType);
        var newAIndex = allTypes.IndexOf(newAType);
        Debug.Log("currAIndex=" + currAIndex + ", newAIndex=" + newAIndex);
        return newAIndex > currAIndex;
    }

    private AchievementType GetAchievementType(int accumulated)
    {
        // Thresholds are checked from the highest down, so the first match wins; e.g. 260 fails
        // 300 and passes 250, giving Streak250. Anything below 100 gives None.
        if (accumulated >= 300)
            return AchievementType.Streak300;
        if (accumulated >= 250)
            return AchievementType.Streak250;
        if (accumulated >= 200)
            return AchievementType.Streak200;
        if (accumulated >= 150)
            return AchievementType.Streak150;
        if (accumulated >= 100)
            return AchievementType.Streak100;
        return AchievementType.None;
    }

    public void PostToGooglePlayServices(AchievementType aType)
    {
        // Nothing is reported until sign-in has set IsAlreadySignedIn, and None is never reported.
        if (GameConfig.IsAlreadySignedIn)
        {
            if (aType != AchievementType.None)
            {
                string aGoogleServiceString = GetAchievementGoogleServiceString(aType);
                // A progress of 100.0 marks the achievement fully unlocked; the callback ignores
                // the result.
                Social.ReportProgress(aGoogleServiceString, 100.0, success => { });
            }
        }
    }

    private string GetAchievementGoogleServiceString(AchievementType aType)
    {
        switch (aType)
        {
            case AchievementType.None:
                return string.Empty;
            case AchievementType.Streak100:
                return "YOUR_ACHIEVEMENT_ID_STREAK_100";
            case AchievementType.Streak150:
                return "YOUR_ACHIEVEMENT_ID_STREAK_150";
            case AchievementType.Streak200:
                return "YOUR_ACHIEVEMENT_ID_STREAK_200";
            case AchievementType.Streak250:
                return "YOUR_ACHIEVEMENT_ID_STREAK_250";
            case AchievementType.Streak300:
                return "YOUR_ACHIEVEMENT_ID_STREAK_300";
            default:
                // Reached only for an enum value not listed above.
                throw new ArgumentOutOfRangeException();
        }
    }
}
