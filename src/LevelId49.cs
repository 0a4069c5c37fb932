/*
 * Turns the song's music events into a scripted level: player rotation and camera zoom follow
 * altitude bands over the whole song, while fixed times in seconds split the camera script into
 * phases. Direction changes fire up to 20.7 s, eight orientation switches fall near set times,
 * rotation start/stop events with false cover 0–40 s, a burst group opens 44–62 s, and bands set
 * trail width after 62 s. Every step appends to one list that is sorted by timestamp at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using static AssemblyCSharpfirstpass.LevelConfig;
using UnityEngine.SceneManagement;

public class LevelId49 : LevelConfig
{
    public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
    {
        List<GameEvent> gameEvents = new List<GameEvent>();
        List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
        musicEvents.Sort(MEComparator.TimeStampComparator);

        float time0 = 0;
        float[] cameraSwitchingTimes = new float[] { 20.7f, 23.7f, 25.7f, 28f, 30f, 32.7f, 34.7f, 37f };
        float clockWiseTime = 40f;
        float antiClockwise = 44f;
        float antiClockwiseEnd = 62f;


        //Player Rotation
        List<MusicEvent> mEsPlayerRotation = mapper.GetMusicEventsAltByPercentage(musicEvents, 0.0f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mEsPlayerRotation, GameEventType.PlayerRotation));

        //Camera Zoom up down
        List<MusicEvent> mEsCameraZoom = mapper.GetMusicEventsAltByPercentage(musicEvents, 0.7f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mEsCameraZoom, GameEventType.CameraZoomDownUpElectric2D));

        //BGRandom + RotationStart
        MusicEvent mEStartRotation = mapper.PopulateMEWithTime(-1);
        gameEvents.AddRange(mapper.PopulateGE(mEStartRotation, GameEventType.BGColorRandomize));
        // A rotation start/stop event with true goes on mEsPlayerRotation[0]; an empty 0–1 band
        // makes this index throw ArgumentOutOfRangeException.
        gameEvents.AddRange(mapper.PopulateGE(mEsPlayerRotation[0], GameEventType.CameraRotationStartStopElectric2D, true));

        //Camera Change Rotation Direction
        List<MusicEvent> mEsChangeRotationDir = mapper.GetMusicEventsAltByPercentageTimeByExact(musicEvents, 0.0f, 1f, time0, cameraSwitchingTimes[0]);
        gameEvents.AddRange(mapper.PopulateGE(mEsChangeRotationDir, GameEventType.CameraChangeRotationDirElectric2D));

        //Camera Orientation Change
        for (int i = 0; i < cameraSwitchingTimes.Length; i++)
        {
            // For each target time, both events below go on the same music event that the mapper
            // picks. For example, the event picked for 23.7 s gets an orientation change and a
            // background randomize.
            MusicEvent mECameraSwitch = mapper.GetNearestMETimeByExact(musicEvents, cameraSwitchingTimes[i]);
            gameEvents.AddRange(mapper.PopulateGE(mECameraSwitch, GameEventType.CameraOrientationChangePlat2D));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mECameraSwitch), GameEventType.BGColorRandomize));
        }

        //Camera Rotation Stop
        List<MusicEvent> mECameraRotationStart = mapper.GetMusicEventsAltByPercentageTimeByExact(musicEvents, 0.0f, 1f, time0, clockWiseTime);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mECameraRotationStart), GameEventType.CameraRotationStartStopElectric2D, false));

        //BGBurst end 1
        List<MusicEvent> mEsBGBurst = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.0f, 1f, antiClockwise, antiClockwiseEnd);
        // The 44–62 s window is queried from the unsorted input, so this sort is what makes [0]
        // the earliest event of the window.
        mEsBGBurst.Sort(MEComparator.TimeStampComparator);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsBGBurst[0]), GameEventType.BGColorBurst));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsBGBurst[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsBGBurst[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsBGBurst[0]), GameEventType.CameraRotationStartStopElectric2D));
        // The burst-mode flag is stamped ahead of the burst: a burst at time t gets its flag at t
        // minus POST_EXPLOSION_COUNTDOWN.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mEsBGBurst[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

        //CameraTrail Width Set
        List<MusicEvent> mEsCameraTrailWidthSet = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 1f, antiClockwiseEnd, DURATION_MAX);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsCameraTrailWidthSet), GameEventType.TrailWidthSet, 7f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsCameraTrailWidthSet), GameEventType.BGColorRandomize));

        List<MusicEvent> mEsCameraTrailWidthSet0 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 0.69f, antiClockwiseEnd, DURATION_MAX);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsCameraTrailWidthSet0), GameEventType.TrailWidthSet, 4.5f));

        // List.Sort is not stable, so events added with the same timestamp, such as the burst
        // group, may end up in any order among themselves.
        gameEvents.Sort(GameEventComparator.TimeStampComparator);

        return gameEvents;
    }
}
