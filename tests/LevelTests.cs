/*
 * Drives the Electric2D rhythm level end to end and checks its scoring, modes, pause and event
 * effects. OpenLevel prepares a save with twenty levels reached and enters a level from the grid.
 * TapAtTurns then steps the engine frame by frame, watching the path-generating agent's turning
 * angle and queuing a tap a fixed number of frames after each change, so the tap lands when the
 * player reaches that turn. The static tap queue and last-seen angle are shared by these two
 * helpers, so OpenLevel must run before TapAtTurns in a test. Other tests fire game events by hand
 * with ActivateSelf and read the resulting state from GameConfig and scene objects.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Playing a level, through the LevelElectric2D scene the host builds.</summary>
public class LevelTests : TestGame
{
    /// <summary>
    /// Frames between the agent changing direction and the tap for that turn: an angle change seen
    /// on frame 500 queues a tap for frame 560.
    /// </summary>
    private const int LookaheadFrames = 60;

    /// <summary>
    /// The cast throws if the current deployer is not the Electric2D one, so this is only read
    /// after OpenLevel or a LevelElectric2D scene load.
    /// </summary>
    private static GameEventsDeployerElectric2d Deployer => (GameEventsDeployerElectric2d)GameConfig.GameEventsDeployer;

    /// <summary>
    /// Frame numbers at which a tap is due. Each is the frame of a turn plus the same lookahead, so
    /// entries go in ascending order and Peek gives the earliest.
    /// </summary>
    private static Queue<int> _taps;
    /// <summary>
    /// Last turning angle seen on the agent; any change from it counts as a turn.
    /// </summary>
    private static float _agentAngle;

    /// <summary>Opens the level of that release from the levels grid, every level reached.</summary>
    private static void OpenLevel(int idRelease)
    {
        // Starts from a fresh shipment save, then marks twenty reached so the grid opens whichever
        // release id is clicked.
        DataSaver.SaveDataInitGameShipment();
        DataSaver.SaveReachedId(20);
        Play("scene SceneLevelsGrid", "click " + idRelease, "wait 0.3");
        // A new queue per level keeps taps from an earlier run out of this one.
        _taps = new Queue<int>();
        // Recording the starting angle means the first turn is found by its change, not by the
        // initial value.
        _agentAngle = Find<PlayerManagerElectric2DGenAgent>("PlayerPathGenAgent").turningAngle;
    }

    /// <summary>
    /// Runs the level until the given second of the song, tapping when the player reaches each
    /// turn of the path: the lookahead after the agent turned.
    /// </summary>
    private static void TapAtTurns(float untilSongTime = float.MaxValue)
    {
        // Looked up once. It is then tested with Unity's bool conversion, which is false once the
        // object is destroyed, so a torn-down scene skips the angle check without throwing.
        var agent = Find<PlayerManagerElectric2DGenAgent>("PlayerPathGenAgent");
        // With the default limit, only a scene change or a halt in updates ends the loop.
        while (Application.loadedLevelName == "LevelElectric2D" && GameConfig.DoUpdate && SongTime() < untilSongTime)
        {
            // Each pass either taps or steps, never both. The tap replaces the step when the
            // earliest queued frame is the next one.
            if (_taps.Count > 0 && _taps.Peek() == Time.frameCount + 1)
            {
                _taps.Dequeue();
                Play("tap");
            }
            else
            {
                Engine.Step();
            }
            // Checked after the frame has run, so the lookahead counts from the frame in which the
            // new angle first shows.
            if (agent && agent.turningAngle != _agentAngle)
            {
                _agentAngle = agent.turningAngle;
                _taps.Enqueue(Time.frameCount + LookaheadFrames);
            }
        }
    }

    private static float SongTime() => Deployer.audio.time;

    /// <summary>
    /// Plays level 1 to its end with taps only at turns. An equal reference and user pure score
    /// means every reference turn was hit.
    /// </summary>
    [Fact]
    public void TappingAtEachTurnPlaysLevelOneToItsEndAndTheResultsShowItsScore()
    {
        OpenLevel(1);
        Assert.Equal("LevelElectric2D", Application.loadedLevelName);

        TapAtTurns();
        // TapAtTurns returns when the level stops updating or leaves its scene; the wait lets the
        // switch to SceneScore finish before the results are read.
        Play("wait 3.2");

        Score score = GameConfig.Score;
        Assert.True(score.isCompleteRun);
        Assert.True(score.refPureScore > 300);
        Assert.Equal(score.refPureScore, score.userPureScore);
        Assert.True(score.points >= score.userPureScore);
        Assert.Equal("SceneScore", Application.loadedLevelName);
        // StartsWith because the results text goes on with the streak and percentage lines.
        Assert.StartsWith("Score: " + score.points + " pts", Find<Text>("ScoreText").text);
    }

    [Fact]
    public void EveryKnownLevelMapsThePlaceholderSongIntoTimeSortedEvents()
    {
        // Each id is mapped from the same placeholder song, so only the level id differs between
        // passes.
        int[] ids = { 2, 3, 4, 10, 11, 12, 13, 15, 16, 22, 23, 25, 32, 37, 39, 40, 41, 45, 46, 48, 49, 50, 51, 52, 53 };
        // On a device whose culture writes decimals with a comma, the song data reads the same.
        CultureInfo culture = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try
        {
            foreach (int id in ids)
            {
                GameConfig.CurrentLevelXml = new LevelXml { id = id, idRelease = 1, songResource = "Songs/Placeholder" };
                Play("scene LevelElectric2D");

                // Timestamps are read in the deployer's list order, so the OrderBy comparison
                // checks that the mapping already emits them sorted. The level 50 check below uses
                // a type pattern, so maxSpeed must be a boxed float 300, not an int or double.
                List<float> times = Deployer.gameEvents.Select(ge => ge.MusicEvent.TimeStamp).ToList();
                Assert.True(times.Count > 375, "level id " + id);
                Assert.Equal(times.OrderBy(t => t), times);
                Assert.True(times.Last() < 174, "level id " + id);
                // Level 50's chase speeds the camera rotation up to 300.
                if (id == 50)
                    Assert.Contains(Deployer.gameEvents, ge => ge is CameraRotationSpeedUpDownElectric2D && ge.MusicEvent.Params["maxSpeed"] is 300f);
            }
        }
        finally
        {
            // Restored in finally, so a failed assertion does not leave the comma culture in place
            // for later tests.
            CultureInfo.CurrentCulture = culture;
        }
    }

    /// <summary>
    /// Plays to six seconds of song with taps at turns, then taps once more. That extra tap leaves
    /// userScore unchanged, zeroes the running streak, records it as maxAccum and banks it into the
    /// score.
    /// </summary>
    [Fact]
    public void TurnsOnTargetScoreAndATapOffThePathScoresNoneAndBanksTheStreak()
    {
        OpenLevel(1);
        TapAtTurns(untilSongTime: 6f);
        var scoreText = (ScoreGUIManagerElectric2D)GameConfig.ScoreGUIManager;
        int onTarget = Deployer.userScore, streak = GameConfig.ComboTextManager.GetAccumulation(), points = scoreText.GetScore();
        Assert.True(onTarget >= 5);
        Assert.Equal("+" + streak, Find<Text>("ComboText").text);

        // This tap is not tied to a queued turn, which is what makes it the off-path tap the rest
        // of the test checks.
        Play("wait 0.1", "tap");

        Assert.Equal(onTarget, Deployer.userScore);
        Assert.Equal(0, GameConfig.ComboTextManager.GetAccumulation());
        Assert.Equal(streak, scoreText.maxAccum);
        // The bank is twice the streak plus its remainder by five: a streak of 7 adds 14 + 2 = 16
        // points.
        Assert.Equal(points + 2 * streak + streak % 5, scoreText.GetScore());
    }

    [Fact]
    public void ABurstFlagGivesThreeSecondsOfBurstWhoseHitsAddTheirBonus()
    {
        // First throws if level 3 maps no BurstModeFlag, so the flag's time is known before
        // playing.
        OpenLevel(3);
        float flag = Deployer.gameEvents.First(ge => ge is BurstModeFlag).MusicEvent.TimeStamp;
        // A tenth of a second past the flag, burst mode is on and its banner shows.
        TapAtTurns(untilSongTime: flag + 0.1f);
        Assert.Equal(GPModeElectric2D.Burst, GameConfig.CurrentGPMode);
        Assert.Equal("Approaching Burst Mode", Find<Text>("BurstText").text);
        int onTarget = Deployer.userScore, points = GameConfig.ScoreGUIManager.GetScore();

        TapAtTurns(untilSongTime: flag + 2.8f);
        Assert.True(Deployer.userScore > onTarget);
        // Each on-target hit during burst adds at least five: 4 new hits means at least 20 more
        // points.
        Assert.True(GameConfig.ScoreGUIManager.GetScore() - points >= 5 * (Deployer.userScore - onTarget));

        // 3.2 seconds after the flag lies past the three-second burst, so the mode is back to
        // Normal.
        TapAtTurns(untilSongTime: flag + 3.2f);
        Assert.Equal(GPModeElectric2D.Normal, GameConfig.CurrentGPMode);
    }

    /// <summary>
    /// No taps at all. At 5 seconds the tracker arrow is still hidden, and by 8 seconds the
    /// countdown text and arrow show while no Score exists yet. Seven seconds later the run ends
    /// incomplete with a zero pure score, and three more bring the results scene.
    /// </summary>
    [Fact]
    public void StrayingPastTheLeadStartsTheCountdownAndThenEndsTheRunIncomplete()
    {
        OpenLevel(1);
        Play("wait 5");
        Assert.False(Find<SpriteRenderer>("TrackerArrow").enabled);
        Play("wait 3");
        Assert.StartsWith("Loosing sync in ", Find<Text>("TerminationText").text);
        Assert.True(Find<SpriteRenderer>("TrackerArrow").enabled);
        Assert.Null(GameConfig.Score);

        Play("wait 7");
        Assert.False(GameConfig.Score.isCompleteRun);
        Assert.Equal(0, GameConfig.Score.userPureScore);
        Assert.Equal("End of level 1", Find<Text>("EndOfLevelMsg").text);

        Play("wait 3");
        Assert.Equal("SceneScore", Application.loadedLevelName);
    }

    [Fact]
    public void PauseFreezesTimeAudioAndEventsAndResumeRestoresThem()
    {
        OpenLevel(1);
        Transform player = GameConfig.PlayerReal.transform;
        Vector3 size = player.localScale;
        Play("wait 3");
        // A three-second PlayerScale tween started by hand is still mid-way when the pause comes
        // 0.1 seconds later.
        new PlayerScale(new MusicEvent(0.5f, 3f)).ActivateSelf();
        Play("wait 0.1", "click PauseButton");
        Assert.NotEqual(size, player.localScale);
        // Song time, agent position and the time label are captured while paused, then compared
        // after two more seconds to show nothing advanced.
        float songTime = SongTime();
        Vector3 agent = GameConfig.PlayerPathGenAgent.transform.position;
        string shownTime = Find<Text>("TimeText").text;
        Assert.Equal(0, Time.timeScale);
        Assert.False(Deployer.audio.isPlaying);
        Assert.NotNull(GameObject.Find("ResumeButton"));
        Assert.Null(GameObject.Find("PauseButton"));

        Play("wait 2");
        Assert.Equal(songTime, SongTime());
        Assert.Equal(agent, GameConfig.PlayerPathGenAgent.transform.position);
        Assert.Equal(shownTime, Find<Text>("TimeText").text);

        Play("click ResumeButton", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Deployer.audio.isPlaying);
        // With the time scale back at 1, one second of play moves the song by more than 0.9
        // seconds.
        Assert.True(SongTime() > songTime + 0.9f);
        Assert.NotNull(GameObject.Find("PauseButton"));
        // The player's scale tween, paused with the game, runs to its end.
        Assert.Equal(size, player.localScale);
    }

    [Fact]
    public void EventsTakeTheirValueElseToggleAndDriveTheCameraTrailsAndPath()
    {
        OpenLevel(1);
        Play("wait 0.1");
        CameraEffectsElectric2D cameraEffects = GameConfig.CameraEffectsElectric2D;
        TrailRenderer agentTrail = GameConfig.PlayerPathGenAgent.GetComponent<TrailRenderer>();
        // Builds an event of type T around a MusicEvent(0.5f, 1f) and adds a "value" param only
        // when one is given, so one helper covers both the explicit-value and the toggle path.
        // Activator needs T to have a public constructor taking that MusicEvent.
        GameEvent Event<T>(object value = null) where T : GameEvent
        {
            var me = new MusicEvent(0.5f, 1f);
            if (value != null)
                me.Params.Add("value", value);
            return (GameEvent)System.Activator.CreateInstance(typeof(T), me);
        }

        bool clockwise = cameraEffects.IsClockwiseRotation;
        // No value flips the direction; true then sets clockwise whatever the current one.
        Event<CameraRotationDirectionElectric2D>().ActivateSelf();
        Assert.Equal(!clockwise, cameraEffects.IsClockwiseRotation);
        Event<CameraRotationDirectionElectric2D>(true).ActivateSelf();
        Assert.True(cameraEffects.IsClockwiseRotation);

        Event<TrailTimeSet>(1f).ActivateSelf();
        Assert.Equal(1f, agentTrail.time);
        // A trail time of 1 switches to the TrailTime mode, while 10 switches back to Normal.
        Assert.Equal(GPModeElectric2D.TrailTime, GameConfig.CurrentGPMode);
        Event<TrailTimeSet>(10f).ActivateSelf();
        Assert.Equal(GPModeElectric2D.Normal, GameConfig.CurrentGPMode);

        Event<TrailWidthSet>(4.5f).ActivateSelf();
        Assert.Equal(4.5f, agentTrail.startWidth);

        // Colours set by params become the originals that a restore returns to.
        var colours = new MusicEvent(0.5f, 1f);
        colours.Params.Add("Colors", new[] { Color.red, Color.black, Color.white, Color.blue });
        // After these colours are set and a burst runs, BackToOrig brings the background back as
        // blue, the fourth colour given.
        new BGColorSetParams(colours).ActivateSelf();
        Event<BGColorBurst>().ActivateSelf();
        Event<BGColorBackToOrig>().ActivateSelf();
        Assert.Equal(Color.blue, GameConfig.CameraBG.backgroundColor);

        Camera camera = cameraEffects.GetComponent<Camera>();
        Event<CameraZoomDownUpElectric2D>().ActivateSelf();
        Play("wait 0.3");
        // The zoom dips under size 12 within 0.3 seconds and is back at exactly 12 by 1.3 seconds
        // after it started.
        Assert.True(camera.orthographicSize < 12f);
        Play("wait 1");
        Assert.Equal(12f, camera.orthographicSize);

        float before = cameraEffects.transform.eulerAngles.z;
        Event<CameraRotationStartStopElectric2D>(false).ActivateSelf();
        Play("wait 0.5");
        // Compared to three decimals. False stops the rotation so the angle holds, and the event
        // without a value starts it again.
        Assert.Equal(before, cameraEffects.transform.eulerAngles.z, 3);
        Event<CameraRotationStartStopElectric2D>().ActivateSelf();
        Play("wait 0.5");
        Assert.NotEqual(before, cameraEffects.transform.eulerAngles.z, 3);

        var turn = (PlayerRotation)Event<PlayerRotation>();
        float angle = GameConfig.PlayerPathGenAgent.GetComponent<PlayerManagerElectric2DGenAgent>().turningAngle;
        turn.ActivateSelf();
        // The turn negates the agent's turning angle and stores the agent's position as its
        // Target.
        Assert.Equal(-angle, GameConfig.PlayerPathGenAgent.GetComponent<PlayerManagerElectric2DGenAgent>().turningAngle);
        Assert.Equal(GameConfig.PlayerPathGenAgent.transform.position, turn.Target);
    }
}
