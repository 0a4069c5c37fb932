/*
 * Scripts the level from its music events in sections bounded by fixed times in seconds: intro
 * 15–44 s, first section 44–75 s, second section from 75 s, trail chase at 90 s and outro at 105
 * s. Player rotation, camera zoom and a leading background randomize come first and cover the
 * whole song. Each section then adds camera rotation, speed and color events on chosen music
 * events. All groups are appended to one list and sorted by timestamp at the end.
 */
using UnityEngine;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using static AssemblyCSharpfirstpass.LevelConfig;
using UnityEngine.SceneManagement;

public class LevelId50 : LevelConfig
{
	public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
	{
        List<GameEvent> gameEvents = new List<GameEvent>();
        List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
        musicEvents.Sort(MEComparator.TimeStampComparator);

        float intro = 15f;
        float beginning = 44f;
        float secondSection = 75f;
        float trailChase = 90f;
        float outro = 105f;

        //PlayerRotation
        List<MusicEvent> mEsRotation = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.0f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mEsRotation, GameEventType.PlayerRotation));

        //CameraZoom
        List<MusicEvent> mECameraZoom = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
        gameEvents.AddRange(mapper.PopulateGE(mECameraZoom, GameEventType.CameraZoomDownUpElectric2D));

        //BGRandom
        MusicEvent mEStartRotation = mapper.PopulateMEWithTime(-1);
        gameEvents.AddRange(mapper.PopulateGE(mEStartRotation, GameEventType.BGColorRandomize));

        //Intro
        List<MusicEvent> mEsIntro = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.0f, 1f, intro, beginning);
        // Sorting makes [0] the earliest event between 15 and 44 s. That event opens the intro
        // with a burst, a direction change, a speed change and a rotation start/stop with true,
        // and an empty window throws at this index.
        mEsIntro.Sort(MEComparator.TimeStampComparator);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsIntro[0]), GameEventType.BGColorBurst));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsIntro[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsIntro[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsIntro[0]), GameEventType.CameraRotationStartStopElectric2D, true));
        // The flag lands at the burst time minus POST_EXPLOSION_COUNTDOWN, so it precedes the
        // burst by that many seconds.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mEsIntro[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

        List<MusicEvent> mE = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.9f, 1f, intro, beginning);
        mE.Sort(MEComparator.TimeStampComparator);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mE), GameEventType.BGColorBurst));

        List<MusicEvent> mECamera = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.95f, 1f, intro, beginning);
        // Within the intro, the narrower 0.95–1 band also flips the camera orientation, on top of
        // the bursts for the 0.9–1 band.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mECamera), GameEventType.CameraOrientationChangePlat2D));

        //First 
        List<MusicEvent> mEsFirstSectionStart = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.0f, 1f, beginning, secondSection);
        mEsFirstSectionStart.Sort(MEComparator.TimeStampComparator);
        // The rotation switched on with true at the intro's first event gets its false at the
        // earliest event from 44 s on.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEsFirstSectionStart[0]), GameEventType.CameraRotationStartStopElectric2D, false));

        List<MusicEvent> mEBGRandom1 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.0f, 1f, beginning, secondSection);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mEBGRandom1), GameEventType.BGColorRandomizeFade));

        //SecondStart
        MusicEvent mESecondSection = mapper.GetNearestMETimeByExact(mEAltitude, secondSection);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mESecondSection), GameEventType.CameraRotationStartStopElectric2D, true));

        // The speed event for 75 s carries its settings in Params, value true and maxSpeed 150,
        // and they are added before PopulateGE reads the event.
        MusicEvent mERightRotation = mapper.PopulateMESame(mESecondSection);
        mERightRotation.Params.Add("value", true);
        mERightRotation.Params.Add("maxSpeed", 150f);
        gameEvents.AddRange(mapper.PopulateGE(mERightRotation, GameEventType.CameraRotationSpeedUpDownElectric2D));

        //TrailChase
        MusicEvent mETrailChase = mapper.GetNearestMETimeByExact(mEAltitude, trailChase);
        // The same pattern applies at the event picked for 90 s, with maxSpeed doubled to 300.
        MusicEvent mEChasing = mapper.PopulateMESame(mETrailChase);
        mEChasing.Params.Add("value", true);
        mEChasing.Params.Add("maxSpeed", 300f);
        gameEvents.AddRange(mapper.PopulateGE(mEChasing, GameEventType.CameraRotationSpeedUpDownElectric2D));

        //Outro
        MusicEvent mEOutro = mapper.GetNearestMETimeByExact(mEAltitude, outro);
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEOutro), GameEventType.BGColorRandomize));
        // At the outro the rotation start/stop gets false, and chasing latency is set to 0.2.
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEOutro), GameEventType.CameraRotationStartStopElectric2D, false));
        gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mEOutro), GameEventType.CameraChasingLatency, 0.2f));

        gameEvents.Sort(GameEventComparator.TimeStampComparator);

        return gameEvents;
	}
}
