/*
 * Exercises the menu flow: logo and intro scenes, sign-in, the levels grid, emotion and artists
 * pages, the scores overview, and the save rules in DataSaver and ScoreSetter. Scene tests drive
 * input through Play commands and read UI text, colours and GameConfig. Save tests call DataSaver
 * directly and reload with Load to see what was written. Printed returns what a command sequence
 * printed, which is how sign-in and leaderboard posts are checked. Two tests change shared state,
 * the levels file and the free-version flag, and put it back in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start-up, menus, level choice and saves, through the scenes the host builds.</summary>
public class MenuTests : TestGame
{
    /// <summary>
    /// Finds the one active level cell whose first Text reads the label and returns its first
    /// Image, the tag whose colour and alpha show lock state. Single throws if no cell or more than
    /// one matches.
    /// </summary>
    private static Image CellTag(string label) =>
        Engine.ActiveObjects.Single(g => g.GetComponent<SongUIManager>() != null && g.GetComponentInChildren<Text>().text == label)
            .GetComponentInChildren<Image>();

    [Fact]
    public void LogoAnimatesAfterFiveSecondsThenTheIntroLoads()
    {
        Play("scene SceneLogo", "wait 5.1");
        Assert.True(Find<Animator>("Logo").enabled);

        Play("wait 2");
        Assert.Equal("SceneIntro", Application.loadedLevelName);
    }

    [Fact]
    public void GuestOnANewInstallCreatesTheSaveWithLevelOneReachedAndShowsTheMenu()
    {
        // With no save yet, choosing Guest creates one.
        Play("scene SceneIntro", "click Guest", "wait 1");

        Assert.True(DataSaver.IsAlreadyAFileForSave());
        Assert.Equal(1, DataSaver.Load().levelReachedIdRelease);
        // One best-score slot per level, twenty in all.
        Assert.Equal(20, DataSaver.Load().maxLevelsScores.Length);
        Assert.NotNull(GameObject.Find("CanvasMenu"));
        Assert.Null(GameObject.Find("CanvasIntro"));
    }

    [Fact]
    public void SigningInFromTheIntroPostsTheAverageAndHidesTheMenusSignIn()
    {
        string printed = Printed("scene SceneIntro", "click SignIn", "wait 1");

        Assert.True(GameConfig.IsAlreadySignedIn);
        // A fresh save averages to 0, which is the score posted.
        Assert.Contains("reported score 0 on " + GameConfig.LEADERBOARD_STRING, printed);
        Assert.NotNull(GameObject.Find("CanvasMenu"));
        Assert.Null(GameObject.Find("MainMenuSignIn"));
    }

    [Fact]
    public void MenuSignInFailureSaysSoThenReverts()
    {
        // The failure label appears right after the click and is replaced by the plain label 2.1
        // seconds later.
        Play("scene SceneIntro", "click Guest", "wait 1", "signin fail", "click MainMenuSignIn");
        Assert.Equal("Sign in, Failure", GameObject.Find("MainMenuSignIn").GetComponentInChildren<Text>().text);
        Assert.False(GameConfig.IsAlreadySignedIn);

        Play("wait 2.1");
        Assert.Equal("Sign in", GameObject.Find("MainMenuSignIn").GetComponentInChildren<Text>().text);
    }

    [Fact]
    public void GridFadesLockedLevelsAndOpensOnlyReachedOnes()
    {
        Play("scene SceneLevelsGrid");
        Assert.Equal(20, Engine.ActiveObjects.Count(g => g.GetComponent<SongUIManager>() != null));
        // The reached level 1 is drawn opaque and the locked level 2 at alpha 0.2.
        Assert.Equal(1f, CellTag("1").color.a);
        Assert.Equal(0.2f, CellTag("2").color.a);

        // Clicking a locked cell sets no level and keeps the grid.
        Play("click 2", "wait 0.5");
        Assert.Null(GameConfig.CurrentLevelXml);
        Assert.Equal("SceneLevelsGrid", Application.loadedLevelName);

        Play("click 1", "wait 0.3");
        Assert.Equal(1, GameConfig.CurrentLevelXml.idRelease);
        Assert.Equal("LevelElectric2D", Application.loadedLevelName);
    }

    [Fact]
    public void PaidOnlyLevelIsMarkedAndShowsTheMessageInsteadOfOpening()
    {
        Play("scene SceneLevelsGrid");
        var generator = Find<LevelsMapGridGenerator>("Generator");
        // The first level's properties are flagged paid-only and given a new cell, drawn at alpha
        // 0.05, fainter than a locked one.
        LevelXml paid = LevelXmlParserElectric2D.GetAllLevelsProperties()[0];
        paid.isPaidOnly = true;
        GameObject cell = generator.InstantiateSongUIAtPosition(paid, Vector3.zero, 0, GameObject.Find("Grid").transform, 1);
        Assert.Equal(0.05f, cell.GetComponentInChildren<Image>().color.a);

        Engine.Click(cell);
        Play("wait 0.5");
        Assert.NotNull(GameObject.Find("PaidOnlyMsg"));
        Assert.Null(GameConfig.CurrentLevelXml);
        Assert.Equal("SceneLevelsGrid", Application.loadedLevelName);
    }

    [Fact]
    public void EmotionPagesListTheirSongsInOrderAndPage()
    {
        DataSaver.SaveDataInitGameShipment();
        DataSaver.SaveReachedId(5);
        Play("scene SceneLevels");
        Assert.Equal("Happy", GameObject.Find("Title").GetComponent<Text>().text);
        // With five reached, the Happy page holds every fourth song from 1 to 17. Song 5 is within
        // reach and white, song 9 is beyond it and gray, and the first page has no Previous
        // button.
        Assert.Equal(new[] { "Song 1", "Song 5", "Song 9", "Song 13", "Song 17" },
            Engine.ActiveObjects.Where(g => g.GetComponent<SongUIManager>() != null).Select(g => g.GetComponentInChildren<Text>().text));
        Assert.Equal(Color.white, CellTag("Song 5").color);
        Assert.Equal(Color.gray, CellTag("Song 9").color);
        Assert.Null(GameObject.Find("Previous"));

        Play("click Next");
        Assert.Equal("Calm", GameObject.Find("Title").GetComponent<Text>().text);
        Play("click Previous");
        Assert.Equal("Happy", GameObject.Find("Title").GetComponent<Text>().text);
    }

    [Fact]
    public void ScoresOverviewShowsEachSavedBestAndTheAverage()
    {
        DataSaver.SaveDataInitGameShipment();
        // Level 1 keeps 80 and level 12 keeps 50. The left panel lists levels 1 to 10 and the
        // right 11 to 20, with two-digit numbers.
        DataSaver.SaveNewScore(new LevelScorePair(1, 80));
        DataSaver.SaveNewScore(new LevelScorePair(12, 50));
        Play("scene SceneScores");

        Assert.StartsWith("Level 01: 80%\nLevel 02: 0%", Find<Text>("ScoresPanelLeft").text);
        Assert.StartsWith("Level 11: 0%\nLevel 12: 50%", Find<Text>("ScoresPanelRight").text);
        // Averaged over all twenty slots: (80 + 50) / 20 = 6.5, shown as 06.50%.
        Assert.Equal("Correct Moves Average: 06.50%", Find<Text>("ScoresPanelAvg").text);
    }

    [Fact]
    public void ArtistsPagesShowOneLevelEachAndPage()
    {
        Play("scene SceneArtists");
        // One page per level, so twenty pages.
        Assert.Equal(20, GameConfig.ArtistsSceneContainer.Count);
        Assert.StartsWith("Level 1\nArtist: Artist 1\nSong: Song 1", Find<Text>("Info").text);

        Play("click Next");
        Assert.StartsWith("Level 2\n", Find<Text>("Info").text);
    }

    [Fact]
    public void ArtistsPagesOfFourListTheLevelsByRelease()
    {
        // The second visit, after another scene, builds its pages again.
        foreach (string[] visit in new[] { new[] { "scene SceneArtistsSprites" }, new[] { "scene SceneLevels", "wait 1", "scene SceneArtistsSprites" } })
        {
            Play(visit);

            // Four levels per page: twenty levels make five pages, each entry reading the song
            // name and then its release after a dot.
            Assert.Equal(5, GameConfig.ArtistsSceneContainer.Count);
            Assert.Equal(new[] { "Song 1 .1", "Song 2 .2", "Song 3 .3", "Song 4 .4" },
                Enumerable.Range(0, 4).Select(i => GameObject.Find("Entries").transform.GetChild(i).GetComponentInChildren<Text>().text));
        }

        // With five levels the fifth gets a page of its own.
        string levelsFile = Path.Combine(AppContext.BaseDirectory, "Resources", "Levels.xml");
        string levels = File.ReadAllText(levelsFile);
        try
        {
            XDocument five = XDocument.Parse(levels);
            // Keeps only the level elements with idRelease up to 5 and writes them over the
            // Levels.xml beside the test binaries. A level element without idRelease makes the int
            // cast throw.
            five.Root.Elements("level").Where(level => (int)level.Attribute("idRelease") > 5).Remove();
            File.WriteAllText(levelsFile, five.ToString());
            Play("scene SceneArtistsSprites", "click Next");
            // Five levels at four per page make two pages, the second holding Song 5 alone.
            Assert.Equal(2, GameConfig.ArtistsSceneContainer.Count);
            Assert.Equal("Song 5 .5", GameObject.Find("Entries").transform.GetChild(0).GetComponentInChildren<Text>().text);
        }
        finally
        {
            // The original text is written back even when an assertion fails, so later tests see
            // all twenty levels.
            File.WriteAllText(levelsFile, levels);
        }
    }

    [Fact]
    public void SavedScoreKeepsTheBestAndTheReachedLevelNeverDrops()
    {
        DataSaver.SaveDataInitGameShipment();
        DataSaver.SaveNewScore(new LevelScorePair(3, 70));
        DataSaver.SaveNewScore(new LevelScorePair(3, 40));
        DataSaver.SaveReachedId(5);
        DataSaver.SaveReachedId(2);

        // Index 2 is level 3's slot. The later, lower 40 does not replace 70, and a reached id of
        // 2 does not lower 5.
        Assert.Equal(70, DataSaver.Load().maxLevelsScores[2]);
        Assert.Equal(5, DataSaver.Load().levelReachedIdRelease);
    }

    [Fact]
    public void CutoffCheckUnlocksTheNextLevelOnlyAboveFiftyNineAndStaysWithinTwenty()
    {
        DataSaver.SaveDataInitGameShipment();
        DataSaver.SaveReachedId(3);
        // At 59, level 3 stays the furthest reached. At 60 the same check moves it to 4, and a
        // reached id above twenty is brought back to 20.
        DataSaver.SaveNewScore(new LevelScorePair(3, 59));
        ScoreSetter.CheckShouldUnlockWithNewCutoff();
        Assert.Equal(3, DataSaver.Load().levelReachedIdRelease);

        DataSaver.SaveNewScore(new LevelScorePair(3, 60));
        ScoreSetter.CheckShouldUnlockWithNewCutoff();
        Assert.Equal(4, DataSaver.Load().levelReachedIdRelease);

        DataSaver.SaveReachedId(21);
        ScoreSetter.CheckShouldUnlockWithNewCutoff();
        Assert.Equal(20, DataSaver.Load().levelReachedIdRelease);
    }

    [Fact]
    public void AverageCoversTwentyLevelsOrTheFreeVersionsTen()
    {
        // Ten scores of 100 followed by ten of 0.
        float[] scores = Enumerable.Repeat(100f, 10).Concat(Enumerable.Repeat(0f, 10)).ToArray();

        // The full version averages all twenty, 1000 / 20 = 50; the free version takes only the
        // first ten, 1000 / 10 = 100.
        Assert.Equal(50f, LeaderboardController.GetAvg(scores));
        GameConfig.IsFreeVersion = true;
        try
        {
            Assert.Equal(100f, LeaderboardController.GetAvg(scores));
        }
        finally
        {
            // IsFreeVersion is static, so it is reset in finally to keep later tests on the full
            // version.
            GameConfig.IsFreeVersion = false;
        }
    }
}
