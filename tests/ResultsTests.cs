/*
 * Checks the results scene: its text, saving of best percentages and unlocks, rewarded videos,
 * achievements, leaderboard posts, shares and screenshots. EndLevelThree sets up the state a
 * finished level 3 leaves: a fresh save with level 3 reached, the level's properties and a Score.
 * It then loads SceneScore, and the tests read back the saves and reports made on that load.
 */
using System.IO;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The results scene and its services, as a level's end leaves them.</summary>
public class ResultsTests : TestGame
{
    /// <summary>A level's end on level 3: 45 of 60 turns on target is 75%.</summary>
    private static void EndLevelThree(int onTarget, bool isCompleteRun)
    {
        DataSaver.SaveDataInitGameShipment();
        DataSaver.SaveReachedId(3);
        GameConfig.CurrentLevelXml = LevelXmlParserElectric2D.GetAllLevelsProperties()[2];
        // Points 120, the on-target turns, 60 reference turns, a best streak of 42 and the
        // complete flag, as the results text shows them.
        GameConfig.Score = new Score(120, onTarget, 60, 42, isCompleteRun);
        Play("scene SceneScore");
    }

    private static string Results => Find<Text>("ScoreText").text;

    [Fact]
    public void ACompleteRunShowsItsScoreSavesTheBestAndUnlocksTheNextLevel()
    {
        EndLevelThree(45, true);

        Assert.Equal("Score: 120 pts, Best Streak: +42\nCorrect Moves: 75%", Results);
        // 45 / 60 = 75%, saved in index 2, level 3's slot. Being above 59, it unlocks level 4.
        Assert.Equal(75, DataSaver.Load().maxLevelsScores[2]);
        Assert.Equal(4, DataSaver.Load().levelReachedIdRelease);
    }

    [Fact]
    public void APassAtFiftyNineOrLessSavesButUnlocksNothing()
    {
        EndLevelThree(35, true);

        // 35 / 60 = 58.3%, saved as 58. That is under the cutoff, so level 3 stays the furthest
        // reached.
        Assert.Equal(58, DataSaver.Load().maxLevelsScores[2]);
        Assert.Equal(3, DataSaver.Load().levelReachedIdRelease);
    }

    [Fact]
    public void AnIncompleteRunWarnsAndSavesNothing()
    {
        EndLevelThree(45, false);

        Assert.EndsWith("\nWoops! Deviation from the correct path\nfor too long will result in termination and an invalid %", Results);
        // The warning closes the text and level 3's slot stays 0.
        Assert.Equal(0, DataSaver.Load().maxLevelsScores[2]);
        Assert.Equal(3, DataSaver.Load().levelReachedIdRelease);
    }

    [Fact]
    public void AWatchedVideoAddsTwoPercentCappedAtAHundredAndSavesIt()
    {
        EndLevelThree(45, true);
        string printed = Printed("click WatchAd");

        Assert.Contains("Ads: rewardedVideo played to the end", printed);
        // 75 + 2 = 77, shown and saved. On a 60 of 60 run, 100 + 2 is capped at 100.
        Assert.EndsWith("Correct Moves: 77%, 2% Rewarded!", Results);
        Assert.Equal(77, DataSaver.Load().maxLevelsScores[2]);

        GameConfig.Score = new Score(120, 60, 60, 42, true);
        Play("click WatchAd");
        Assert.EndsWith("Correct Moves: 100%, 2% Rewarded!", Results);
    }

    [Fact]
    public void AchievementsSaveOnlyAHigherStreakAndPostOnlyWhenSignedIn()
    {
        DataSaver.SaveDataInitGameShipment();
        Play("scene SceneScore");
        var achievements = GameConfig.AchievementsController;

        achievements.PostToAchievement(160);
        // 160 reaches Streak150 and the later 120 does not lower it. Nothing is reported while
        // signed out.
        achievements.PostToAchievement(120);
        Assert.Equal(AchievementType.Streak150, DataSaver.Load().aTypeSoFar);
        Assert.Empty(Social.Reports);

        GameConfig.IsAlreadySignedIn = true;
        // Once signed in, 310 reaches Streak300 and exactly one report goes out, at full progress.
        achievements.PostToAchievement(310);
        Assert.Equal(AchievementType.Streak300, DataSaver.Load().aTypeSoFar);
        Assert.Equal(new[] { "progress 100 on YOUR_ACHIEVEMENT_ID_STREAK_300" }, Social.Reports);
        Assert.Contains("Achievements: progress 100 on YOUR_ACHIEVEMENT_ID_STREAK_300", Printed("click Achievements"));
    }

    [Fact]
    public void TheLeaderboardGetsTheAverageTimesAHundred()
    {
        GameConfig.IsAlreadySignedIn = true;
        EndLevelThree(45, true);

        // Level 3 at 75% and nineteen levels at 0 average 75 / 20 = 3.75, posted as 375.
        Assert.Contains("score 375 on " + GameConfig.LEADERBOARD_STRING, Social.Reports);
        Assert.Contains("Leaderboard " + GameConfig.LEADERBOARD_STRING + ": score 375", Printed("click Leaderboard"));
    }

    [Fact]
    public void SharesCarryTheEscapedShareMessageAndTheScreenshotIsWritten()
    {
        EndLevelThree(45, true);
        // Escaping turns the message's spaces into + and % into %25, so 75% appears as 75%25; both
        // share links carry the escaped text.
        string message = WWW.EscapeURL(GameConfig.Score.GetShareMessage());

        Assert.Contains("Open URL: http://twitter.com/intent/tweet?text=" + message + "&lang=en", Printed("click ShareTwitter"));
        Assert.Contains("&description=" + message + "&", Printed("click ShareFacebook"));
        Assert.Contains("+75%25+correct+moves", message);

        Play("click Screenshot");
        // The screenshot is written as Screenshot.png under persistentDataPath.
        Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "Screenshot.png")));
    }
}
