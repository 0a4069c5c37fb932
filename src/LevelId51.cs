/*
 * Scripts the level from its music events around fixed times in seconds: intro up to 32 s, section
 * one 32–47 s, chase from 58 s and outro from 78 s. Player rotation and camera zoom run over the
 * whole song, and altitude bands set trail width and time per section. The first event of the
 * 32–47 s window opens a group of trail, direction, speed and rotation events with a burst-mode
 * flag ahead of it, and so does the first event of the outro. Every group goes into one list that
 * is sorted by timestamp at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using static AssemblyCSharpfirstpass.LevelConfig;
using UnityEngine.SceneManagement;

public class LevelId51 : LevelConfig
{
	public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
    {
        List<GameEvent> gameEvents = new List<GameEvent>();
        List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
        musicEvents.Sort(MEComparator.TimeStampComparator);

        float intro = 32f;
        float sectionOne = 47f;
        float sectionTwo = 58f;
        // trailChase equals sectionTwo, so the latency set at the event picked for 58 s and the
        // chase windows below begin at the same point.
        float trailChase = 58f;
        float outro = 78f;

        //PlayerRotation
        List<MusicEvent> mEsRotation = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.0f, 1f);
        // Sorting makes [0] the earliest rotation event, where the rotation start/stop with true
        // is placed; an empty band throws ArgumentOutOfRangeException here.
        mEsRotation.Sort(MEComparator.TimeStampComparator);
        gameEvents.AddRange(mapper.PopulateGE(mEsRotation, GameEventType.PlayerRotation));
        gameEvents.AddRange(mapper.PopulateGE(mEsRotation[0], GameEventType.CameraRotationStartStopElectric2D, true));

        //CameraZoom
        List<MusicEvent> mECameraZoom = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mECameraZoom, GameEventType.CameraZoomDownUpElectric2D));

        //BGRandom
        MusicEvent mEStartRotation = mapper.PopulateMEWithTime(-1);
        gameEvents.AddRange(mapper.PopulateGE(mEStartRotation, GameEventType.BGColorRandomize));

        //Intro
        List<MusicEvent> mEsIntro = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.5f, 1f, 0, intro);
        // From 0 to 32 s the upper band (0.5–1) gets a wide, short trail (width 7, time 1.9), and
        // the lower band (0–0.49) gets a narrow, long one (width 4.5, time 10).
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsIntro), GameEventType.TrailWidthSet, 7.0f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsIntro), GameEventType.TrailTimeSet, 1.9f));

        List<MusicEvent> mEsIntro0 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 0.49f, 0, intro);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsIntro0), GameEventType.TrailWidthSet, 4.5f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsIntro0), GameEventType.TrailTimeSet, 10.0f));

        // The mapper returns the window time-sorted, so [0] is the earliest event after 32 s; an
        // empty window throws.
        List<MusicEvent> mEsZoom = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, intro, sectionOne);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsZoom[0]), GameEventType.TrailWidthSet, 7.0f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsZoom[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsZoom[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsZoom[0]), GameEventType.CameraRotationStartStopElectric2D, true));
        // The flag sits POST_EXPLOSION_COUNTDOWN seconds before the event that opens this group.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mEsZoom[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

        // Within 32–47 s the higher bands stack effects: 0.8–1 bursts the background, 0.7–1
        // randomizes it, and 0.9–1 also changes the camera orientation.
        List<MusicEvent> mEsBGBurst = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, intro, sectionOne);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsBGBurst), GameEventType.BGColorBurst));

        List<MusicEvent> mEsIntroStop = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.0f, 1f, intro, sectionOne);
        // Sorted so rotation stops on the earliest event after 32 s, the same event that the
        // window's first rotation start above falls on.
        mEsIntroStop.Sort(MEComparator.TimeStampComparator);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsIntroStop[0]), GameEventType.CameraRotationStartStopElectric2D, false));

        List<MusicEvent> mEBGRandom = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 1f, intro, sectionOne);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEBGRandom), GameEventType.BGColorRandomize));

        List<MusicEvent> mECameraChange = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.9f, 1f, intro, sectionOne);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mECameraChange), GameEventType.CameraOrientationChangePlat2D));

        //Camera Chasing 
        MusicEvent mEChasing = mapper.GetNearestMETimeByExact(musicEvents, sectionTwo);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEChasing), GameEventType.CameraChasingLatency, 0.2f));


        List<MusicEvent> mECameraChase = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 0.6f, trailChase, outro);
        // Only the window's first event narrows the trail to 4.5, while every event in the 0–0.6
        // band sets latency 0.25; events in the 0.61–1 band set 0.05.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mECameraChase[0]), GameEventType.TrailWidthSet, 4.5f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mECameraChase), GameEventType.CameraChasingLatency, 0.25f));

        List<MusicEvent> mECameraChase0 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.61f, 1f, trailChase, outro);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mECameraChase0), GameEventType.CameraChasingLatency, 0.05f));

        List<MusicEvent> mEsOutro = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, outro, DURATION_MAX);
        // Sorting makes [0] the first outro event, which opens the same kind of group as at 32 s,
        // plus a background burst and latency 0.05; an empty outro window throws.
        mEsOutro.Sort(MEComparator.TimeStampComparator);

        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsOutro[0]), GameEventType.BGColorBurst));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsOutro[0]), GameEventType.CameraChasingLatency, 0.05f));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsOutro[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsOutro[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsOutro[0]), GameEventType.CameraRotationStartStopElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mEsOutro[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

        List<MusicEvent> mEsOutroWide = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.5f, 1f, outro, DURATION_MAX);
        // From 78 s the band sets trail width again: 7 for 0.5–1 and 4.5 for 0–0.49.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsOutroWide), GameEventType.TrailWidthSet, 7f));

        List<MusicEvent> mEsIntro02 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 0.49f, outro, DURATION_MAX);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEsIntro02), GameEventType.TrailWidthSet, 4.5f));

        // List.Sort is not stable, so events sharing a timestamp, such as the several placed on
        // the outro's first event, keep no set order among themselves.
        gameEvents.Sort(GameEventComparator.TimeStampComparator);

        return gameEvents;
	}
}
