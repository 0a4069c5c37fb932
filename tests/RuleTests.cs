/*
 * Tests the rules under the game directly on their classes, without playing scenes. It covers
 * loudness bands and time windows in the Run3d mapper, spacing and altitude filtering of turns in
 * the Electric2d mapper, swipe and gyro directions, collision scores, achievement ranking and
 * emotion labels. Events builds music events with rising first values and the given timestamps.
 * Turns runs the Electric2d mapper with level 13 selected and keeps only the timestamps of its
 * PlayerRotation events.
 */
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharpfirstpass;
using UnityEngine;
using Xunit;

/// <summary>Rules that the jobs rest on, through the first commit's own classes.</summary>
public class RuleTests : TestGame
{
    /// <summary>
    /// The i-th event gets (i + 1) / 100 as its first value, so they rise 0.01, 0.02 and so on,
    /// each paired with the given time.
    /// </summary>
    private static List<MusicEvent> Events(params float[] times) =>
        times.Select((t, i) => new MusicEvent((i + 1) / 100f, t)).ToList();

    /// <summary>The beats that level 13, one turn per beat, makes turns of.</summary>
    private static IEnumerable<float> Turns(List<MusicEvent> musicEvents)
    {
        GameConfig.CurrentLevelXml = new LevelXml { id = 13 };
        return new MusicToGameEventsMapperElectric2d(musicEvents).GetGameEvents()
            .Where(ge => ge is PlayerRotation).Select(ge => ge.MusicEvent.TimeStamp);
    }

    [Fact]
    public void LoudnessBandsMeetWithoutOverlapAndWindowsKeepBothEnds()
    {
        // A hundred events whose first value and timestamp rise together, from 0.01 at time 1 up
        // to 1.00 at time 100.
        List<MusicEvent> byLoudness = Events(Enumerable.Range(1, 100).Select(i => (float)i).ToArray());
        var mapper = new MusicToGameEventsMapperRun3d(byLoudness);

        List<MusicEvent> loud = mapper.GetMusicEventsAltByPercentage(byLoudness, 0.8f, 1f);
        List<MusicEvent> quiet = mapper.GetMusicEventsAltByPercentage(byLoudness, 0f, 0.79f);
        // Both ends are kept: the 0.8 to 1 band holds 21 events and the 0 to 0.79 band the other
        // 79, together all 100 with none shared.
        Assert.Equal(21, loud.Count);
        Assert.Equal(byLoudness[99], loud.Last());
        Assert.Equal(byLoudness[0], quiet.First());
        Assert.Equal(byLoudness.Count, loud.Count + quiet.Count);
        Assert.Empty(loud.Intersect(quiet));

        // The time windows keep both ends too: 40 to 42 gives three events, and 20% to 40% gives
        // the 21 timed 20 to 40. The nearest backward lookup at time 0 over the full band returns
        // the first event.
        Assert.Equal(new[] { 40f, 41f, 42f }, mapper.FilterTimeByExact(byLoudness, 40f, 42f).Select(me => me.TimeStamp));
        Assert.Equal(byLoudness[0], mapper.GetNearestBackwardMusicEventAltByPercentageTimeByExact(byLoudness, 0f, 1f, 0f));
        Assert.Equal(Enumerable.Range(20, 21).Select(i => (float)i), mapper.FilterTimeByPerc(byLoudness, 0.2f, 0.4f).Select(me => me.TimeStamp));
    }

    [Fact]
    public void MappingThinsEventsTooCloseInTimeAndKeepsTheLastBeat()
    {
        // Thresholds wide enough that every event passes, so only the spacing in time decides.
        GameConfig.ALT_THRESHOLD_MIN = 0;
        GameConfig.ALT_THRESHOLD_MAX = 10000;

        // 1.1 and 1.15 drop after 1, and 2.1 drops after 2. 1.3 and 2 stay, and 2.3 stays as the
        // last beat.
        Assert.Equal(new[] { 1f, 1.3f, 2f, 2.3f }, Turns(Events(1f, 1.1f, 1.15f, 1.3f, 2f, 2.1f, 2.3f)));
    }

    [Fact]
    public void MappingDropsEventsOutsideTheAltitudeThresholds()
    {
        GameConfig.ALT_THRESHOLD_MIN = 20;
        GameConfig.ALT_THRESHOLD_MAX = 40;

        // Only the second to fourth events pass thresholds 20 and 40, and afterwards MIN_ALT and
        // MAX_ALT hold those same thresholds.
        Assert.Equal(new[] { 2f, 3f, 4f }, Turns(Events(1f, 2f, 3f, 4f, 5f)));
        Assert.Equal(20, GameConfig.MIN_ALT);
        Assert.Equal(40, GameConfig.MAX_ALT);
    }

    [Theory]
    [InlineData(0, 100, Direction.Up)]
    [InlineData(0, -100, Direction.Down)]
    [InlineData(100, 20, Direction.Right)]
    [InlineData(-100, 20, Direction.Left)]
    [InlineData(5, 5, Direction.None)]
    public void SwipeDirectionFollowsTheDrag(float dx, float dy, Direction expected)
    {
        // The drag starts at (200, 200) and dir starts as Right, so the None case shows the call
        // overwrites it. With 10 passed, a 5 by 5 drag gives None, while (100, 20) gives Right
        // from the larger axis.
        Vector3 down = new Vector3(200, 200, 0);
        Direction dir = Direction.Right;
        Input.mousePosition = down + new Vector3(dx, dy, 0);

        SwipeController.MouseUp(ref down, ref dir, 10);

        Assert.Equal(expected, dir);
    }

    [Theory]
    [InlineData(0, 0, -1, Direction.zRight)]
    [InlineData(0, 0, 1, Direction.zLeft)]
    [InlineData(0, 0, 0.4f, Direction.None)]
    public void GyroTiltAboutZGivesZDirections(float x, float y, float z, Direction expected)
    {
        Input.gyro.rotationRateUnbiased = new Vector3(x, y, z);

        Assert.Equal(expected, new GyroController().GetDirOfSwipeGyroZ());
    }

    [Fact]
    public void GyroTiltAboutXAndYGivesTheStrongerAxis()
    {
        var gyro = new GyroController();
        // The axis with the larger magnitude decides: x at -1 gives Up and y at 0.9 gives Right,
        // while -0.5 with -0.4 gives None.
        Input.gyro.rotationRateUnbiased = new Vector3(-1, 0.5f, 0);
        Assert.Equal(Direction.Up, gyro.GetDirOfSwipeGyro());
        Input.gyro.rotationRateUnbiased = new Vector3(0.3f, 0.9f, 0);
        Assert.Equal(Direction.Right, gyro.GetDirOfSwipeGyro());
        Input.gyro.rotationRateUnbiased = new Vector3(-0.5f, -0.4f, 0);
        Assert.Equal(Direction.None, gyro.GetDirOfSwipeGyro());
    }

    [Theory]
    [InlineData("DropDownBox(Clone)", 2)]
    [InlineData("BoxStar(Clone)", 2)]
    [InlineData("RotatingBox(Clone)", 1)]
    [InlineData("HeightObs(Clone)", -1)]
    [InlineData("GroundDown", 0)]
    public void CollisionScoreDependsOnTheObjectsName(string name, int expected)
    {
        // The score comes from the object's name: the drop and star box clones give 2, the
        // rotating box 1, the height obstacle -1 and GroundDown 0.
        Assert.Equal(expected, ScoreManagerLogic.GetScoreDifferenceValue(new GameObject(name)));
    }

    [Fact]
    public void OnlyAHigherAchievementRanksAbove()
    {
        // The comparison is strict: equal ranks, and None against a higher rank, both give false.
        Assert.True(AchievementsController.IsBiggerAType(AchievementType.Streak150, AchievementType.Streak100));
        Assert.False(AchievementsController.IsBiggerAType(AchievementType.Streak100, AchievementType.Streak100));
        Assert.False(AchievementsController.IsBiggerAType(AchievementType.None, AchievementType.Streak300));
    }

    [Fact]
    public void EmotionLabelsRoundTripAndUnknownReadsHappy()
    {
        foreach (EmotionType emotion in new[] { EmotionType.Happy, EmotionType.Calm, EmotionType.Epic, EmotionType.Crazy })
            Assert.Equal(emotion, EmotionTypeConverter.ConvertToEmotionType(EmotionTypeConverter.ConvertToEmotionString(emotion)));
        // Each of the four emotions converts to its label and back. The lower-case "crazy" is not
        // recognised and reads as Happy.
        Assert.Equal(EmotionType.Happy, EmotionTypeConverter.ConvertToEmotionType("crazy"));
    }
}
