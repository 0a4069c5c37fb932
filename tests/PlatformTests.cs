/*
 * Tests the LevelPlat2D side-scrolling level: music events spawning obstacle and coin prefabs,
 * player movement from keys and tilt, and scoring on collisions. PlaceOnPlayer drops a prefab copy
 * at the player's position, so the next frames register the touch without waiting for a spawn.
 * Score reads the GUI total that these touches change.
 */
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The platform level, through the LevelPlat2D scene the host builds.</summary>
public class PlatformTests : TestGame
{
    /// <summary>
    /// Looked up by name on each access.
    /// </summary>
    private static GameObject Player => GameObject.Find("Player");

    private static int Score => GameConfig.ScoreGUIManager.GetScore();

    /// <summary>A prefab's copy placed on the player, as a spawned one is when the player reaches it.</summary>
    private static GameObject PlaceOnPlayer(string prefab) =>
        (GameObject)Object.Instantiate(Resources.Load(prefab), Player.transform.position, Quaternion.identity);

    [Fact]
    public void ThePlatformLevelPlaysItsSongAndScoresTheCoinsThePlayerTouches()
    {
        // Holds S for a second, then plays twenty seconds. The score text reads "N pts" and N must
        // be positive.
        Play("scene LevelPlat2D", "hold S 1", "wait 20");

        Assert.True(GameConfig.GameEventsDeployer.audio.isPlaying);
        Assert.True(int.Parse(Find<Text>("ScoreText").text.Replace(" pts", "")) > 0);
    }

    [Fact]
    public void EventsSpawnTheirPrefabsAheadOfThePlayerAtTheAltitudesHeight()
    {
        Play("scene LevelPlat2D");
        // Set after the scene has loaded, so the spawn heights below are computed with these
        // bounds.
        GameConfig.MIN_ALT = 100;
        GameConfig.MAX_ALT = 500;
        Vector3 player = Player.transform.position;

        new RotatingBox(new MusicEvent(0.2f, 1f)).ActivateSelf();
        new HeightObs(new MusicEvent(0.5f, 1f)).ActivateSelf();
        new DropDownBox(new MusicEvent(0.4f, 1f)).ActivateSelf();
        // HeightObsPlatformPosition spawns a HeightObs copy too, so four clones appear in event
        // order.
        new HeightObsPlatformPosition(new MusicEvent(0.5f, 1f)).ActivateSelf();

        GameObject[] spawned = Engine.ActiveObjects.Where(g => g.name.EndsWith("(Clone)")).ToArray();
        Assert.Equal(new[] { "RotatingBox(Clone)", "HeightObs(Clone)", "DropDownBox(Clone)", "HeightObs(Clone)" }, spawned.Select(g => g.name));
        // Every spawn sits one PLAYER_SPEED_X step ahead of the player in x.
        Assert.All(spawned, g => Assert.Equal(player.x + PlayerManagerPlat2d.PLAYER_SPEED_X.x, g.transform.position.x));
        Assert.Equal(3f, spawned[0].transform.position.y, 3);
        Assert.Equal(9f, spawned[1].transform.position.y, 3);
        Assert.Equal(10f, spawned[2].transform.position.y, 3);
        Assert.Equal(0.5f, spawned[3].transform.position.y, 3);

        Play("wait 0.6");
        // The drop box falls from 10 to 7 in 0.6 seconds. Five seconds on, all four copies are
        // destroyed, which Unity's bool conversion reports as false.
        Assert.Equal(7f, spawned[2].transform.position.y, 3);
        Play("wait 5");
        Assert.All(spawned, g => Assert.False(g));
    }

    [Fact]
    public void KeysAndTiltMoveThePlayerWithinTheGroundBand()
    {
        // Two seconds in, a tenth of a second of W lifts the player above 5. Holding longer stops
        // it between 8 and 9.
        Play("scene LevelPlat2D", "wait 2", "hold W 0.1");
        Assert.True(Player.transform.position.y > 5f);
        Play("hold W 2");
        Assert.InRange(Player.transform.position.y, 8f, 9f);

        // A tilt of +1 about z moves the player down to between 1 and 2 and -1 moves it up again;
        // S with no tilt stays there.
        Play("tilt 0 0 1", "wait 0.2");
        Assert.True(Player.transform.position.y < 8f);
        Play("wait 2");
        Assert.InRange(Player.transform.position.y, 1f, 2f);

        Play("tilt 0 0 -1", "wait 0.2");
        Assert.True(Player.transform.position.y > 2f);
        Play("tilt 0 0 0", "hold S 2");
        Assert.InRange(Player.transform.position.y, 1f, 2f);
    }

    [Fact]
    public void ACoinScoresOneAndGoesAndAnObstacleCostsOneAndStays()
    {
        Play("scene LevelPlat2D");
        GameObject coin = PlaceOnPlayer("RotatingBox");
        Play("wait 0.05");
        // The coin adds 1 and is destroyed. The obstacle then takes 1, bringing the score back to
        // 0, and stays in place.
        Assert.Equal(1, Score);
        Assert.False(coin);

        GameObject obstacle = PlaceOnPlayer("HeightObs");
        Play("wait 0.05");
        Assert.Equal(0, Score);
        Assert.True(obstacle);
    }

    [Fact]
    public void AStreakOfPositiveHitsAddsFiveTwoSecondsAfterTheLast()
    {
        Play("scene LevelPlat2D");
        PlaceOnPlayer("RotatingBox");
        Play("wait 1");
        PlaceOnPlayer("DropDownBox");
        // RotatingBox scores 1 and DropDownBox 2, for 3. The streak bonus of 5 is not yet added
        // 1.9 seconds after the last hit but is by 2.1 seconds, giving 8 with the combo image
        // shown.
        Play("wait 1.9");
        Assert.Equal(3, Score);

        Play("wait 0.2");
        Assert.Equal(8, Score);
        Assert.True(Find<Image>("ImageCombo").enabled);

        PlaceOnPlayer("RotatingBox");
        Play("wait 0.05");
        // A coin followed by an obstacle nets zero and no bonus follows, so the score stays 8.
        PlaceOnPlayer("HeightObs");
        Play("wait 2.5");
        Assert.Equal(8, Score);
    }
}
