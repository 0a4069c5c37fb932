/*
 * Builds level 37's list of game events from a list of music events. A MusicToGameEventsMapper
 * picks music events by two bounds and, in most sections, also by a time window. PopulateGE turns
 * each pick into GameEvents of one type, sometimes with a bool or float argument, and every result
 * goes into one list. The float locals mark the section boundaries in seconds, and each section
 * ends on the boundary where the next one starts. Sections are appended in source order and
 * overlap in time, so the list is sorted by timestamp once, just before it is returned.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;
    using static AssemblyCSharpfirstpass.LevelConfig;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId37 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // The boundaries below rise from 0 to 154, and each window call takes two neighbouring
            // ones: chorus 3, for example, runs from _camChaseLatencyDrop 28.8 to
            // _camChaseLatencyDefault 50.
            float _zero = 0f;
            float _bgColRandOn = 19f;
            float _camChaseLatencyDrop = 28.8f;
            float _camChaseLatencyDefault = 50f;
            float _bgColorRand2HalfTime = 60f;
            float _bgColorRand3Time = 71f;
            float _unitePlayers1 = 85f;
            float _trailModDown = 97f;
            float _trailModUp = 112f;
            float _trailReset = 124f;
            float _mazeRotIncrease = 133f;
            float _mazeRotSpeedUpDrop = 154f;

            // Player Rotation
            List<MusicEvent> metsBGColorRand2 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 1f);
            // Uses the full 0 to 1 bounds with no time window, so player rotation applies to every
            // event the mapper picks across the whole track.
            ret_GE.AddRange(mapper.PopulateGE(metsBGColorRand2, GameEventType.PlayerRotation));
            
            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metsZoomOutDown = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            // Zoom events come only from the mapper's pick between 0.7 and 1, again over the whole
            // track.
            ret_GE.AddRange(mapper.PopulateGE(metsZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));
            // AD SCREEN ONLY
            MusicEvent mEBgColorRandFirst = mapper.PopulateMEWithTime(-1f);
            ret_GE.AddRange(mapper.PopulateGE(mEBgColorRandFirst, GameEventType.BGColorRandomize));

            // DRTV part 2 starts
            List<MusicEvent> metBGColorInfStart = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _zero, _bgColRandOn);
            // Indexing [0] needs the 0 to 19 s window to hold at least one event, or List throws
            // ArgumentOutOfRangeException; the same holds for every [0] below. Only the first
            // event starts rotation, while the next line changes direction on PopulateMEsSame
            // results for all of them.
            ret_GE.AddRange(mapper.PopulateGE(metBGColorInfStart[0], GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metBGColorInfStart), GameEventType.CameraChangeRotationDirElectric2D));
            // Same 0 to 19 s window, but with bounds 0.8 and 1, for the fade.
            List<MusicEvent> mETsFadeFastVarIntervals = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, _zero, _bgColRandOn);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mETsFadeFastVarIntervals), GameEventType.BGColorRandomizeFade));

            //CHORUS 3 Starts
            List<MusicEvent> metsCamSlow = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _camChaseLatencyDrop, _camChaseLatencyDefault);
            ret_GE.AddRange(mapper.PopulateGE(metsCamSlow[0], GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(metsCamSlow[0], GameEventType.CameraRotationSpeedUpDownElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(metsCamSlow[0], GameEventType.BGColorBurst));
            // The burst-mode flag is placed POST_EXPLOSION_COUNTDOWN before chorus 3's first
            // event, the same event that gets the BGColorBurst above. If that event is at 29.0,
            // the flag sits at 29.0 minus the countdown, which is earlier than events already in
            // the list, so only the final sort puts it in place.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(metsCamSlow[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

            // CHORUS 3 RESET
            List<MusicEvent> metBGColorRandomizeReset = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _camChaseLatencyDefault, _bgColorRand2HalfTime);
            // Direction change and a background randomize share the first event of the 50 to 60 s
            // window.
            ret_GE.AddRange(mapper.PopulateGE(metBGColorRandomizeReset[0], GameEventType.CameraChangeRotationDirElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(metBGColorRandomizeReset[0], GameEventType.BGColorRandomize));

            // CHORUS 4
            List<MusicEvent> metBGColorInfHalf = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _bgColorRand2HalfTime, _bgColorRand3Time);
            // Copies of the first event of the 60 to 71 s window, so these effects land on chorus 4's
            // own first beat and carry none of the params added to that window's events below.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metBGColorInfHalf[0]), GameEventType.CameraChangeRotationDirElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metBGColorInfHalf[0]), GameEventType.CameraRotationSpeedUpDownElectric2D));
            // Unlike the two lines above, this uses the window's events themselves, and the same
            // list is handed to CameraChasingLatency with 0.2 just below.
            ret_GE.AddRange(mapper.PopulateGE(metBGColorInfHalf, GameEventType.BGColorRandomizeFade));

            // CHORUS 5
            ret_GE.AddRange(mapper.PopulateGE(metBGColorInfHalf, GameEventType.CameraChasingLatency, 0.2f));

            // CHORUS 6 (INCREASE SPEED)
            List<MusicEvent> metCamLat1_1 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.9f, 1f, _bgColorRand3Time, _unitePlayers1);
            // Three bands in the 71 to 85 s window get their own latency: 0.9 to 1 gets 0.2, 0.8
            // to 0.89 gets 0.1 and 0.7 to 0.79 gets 0.08, so the top band gets the largest value.
            List<MusicEvent> metCamLat1_2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 0.89f, _bgColorRand3Time, _unitePlayers1);
            List<MusicEvent> metCamLat1_3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 0.79f, _bgColorRand3Time, _unitePlayers1);
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_1, GameEventType.CameraChasingLatency, 0.2f));
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_2, GameEventType.CameraChasingLatency, 0.1f));
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_3, GameEventType.CameraChasingLatency, 0.08f));

            // CHORUS 7 (REDUCE TRAIL)
            List<MusicEvent> metBev = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);
            // No time window here: across the whole track, events picked for 0.9 to 1 set trail
            // width 4.5, and events picked for 0 to 0.89 set it to 7 on the next lines.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metBev), GameEventType.TrailWidthSet, 4.5f));
            // INCREASE TRAIL
            List<MusicEvent> metAlt20_Bev70 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 0.89f);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metAlt20_Bev70), GameEventType.TrailWidthSet, 7f));

            // EPIQUE VERS STARTS
            List<MusicEvent> metsBgColorRandMaxSpeed = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.9f, 1f, _unitePlayers1, _trailModUp);
            // Three effects share the first event of the 85 to 112 s window, each on its own
            // PopulateMESame result.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metsBgColorRandMaxSpeed[0]), GameEventType.BGColorRandomizeFade));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metsBgColorRandMaxSpeed[0]), GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metsBgColorRandMaxSpeed[0]), GameEventType.CameraChasingLatency, 0.05f));

            // EPIQUE VERS SLOWDOWN
            List<MusicEvent> metCamChaseLatEF1 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _trailModUp, _trailReset);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCamChaseLatEF1[0]), GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCamChaseLatEF1[0]), GameEventType.CameraRotationSpeedUpDownElectric2D));
            // As at chorus 3, burst mode is flagged POST_EXPLOSION_COUNTDOWN before the first
            // event of the 112 to 124 s window.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(metCamChaseLatEF1[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

            // EPIQUE VERS 1
            List<MusicEvent> metBGColorBurst2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, _trailModUp, _trailReset);
            // The 112 to 124 s window again, narrowed by bounds 0.8 and 1, with a BGColorBurst on
            // every event picked.
            ret_GE.AddRange(mapper.PopulateGE(metBGColorBurst2, GameEventType.BGColorBurst));

            // DIFFICULTY INCREASE 1
            List<MusicEvent> metCameraOrientation = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _trailReset, _mazeRotIncrease);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCameraOrientation[0]), GameEventType.CameraChangeRotationDirElectric2D));
            // The first event is passed as it is here, while the line above passes a
            // PopulateMESame result.
            ret_GE.AddRange(mapper.PopulateGE(metCameraOrientation[0], GameEventType.CameraRotationSpeedUpDownElectric2D));

            // DIFFICULTY INCREASE 1 BG
            List<MusicEvent> metBGColorInf3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, _trailReset, _mazeRotIncrease);
            ret_GE.AddRange(mapper.PopulateGE(metBGColorInf3, GameEventType.BGColorRandomizeFade));

            // DIFFICULTY INCREASE 2
            List<MusicEvent> metCameraOrientation2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _mazeRotIncrease, _mazeRotSpeedUpDrop);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCameraOrientation2[0]), GameEventType.CameraRotationStartStopElectric2D, true));
            // maxSpeed 250 and value true are added to the object PopulateMESame returned, not to
            // metCameraOrientation2[0]. That event's TimeStamp is still read for the burst-mode
            // flag two lines down.
            MusicEvent mEDifficultyIncrease2 = mapper.PopulateMESame(metCameraOrientation2[0]);
            mEDifficultyIncrease2.Params.Add("maxSpeed", 250f);
            mEDifficultyIncrease2.Params.Add("value", true);
            ret_GE.AddRange(mapper.PopulateGE(mEDifficultyIncrease2, GameEventType.CameraRotationSpeedUpDownElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(metCameraOrientation2[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));
            
            // DIFFICULTY INCREASE 2 BG
            List<MusicEvent> metBGColorInf1 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.6f, 1f, _mazeRotIncrease, _mazeRotSpeedUpDrop);
            ret_GE.AddRange(mapper.PopulateGE(metBGColorInf1, GameEventType.BGColorBurst));

            // DIFFICULTY INCREASE 3
            List<MusicEvent> metTrailIncreaseTrailBG = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _mazeRotSpeedUpDrop, DURATION_MAX);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metTrailIncreaseTrailBG[0]), GameEventType.BGColorRandomizeFade));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metTrailIncreaseTrailBG[0]), GameEventType.CameraChangeRotationDirElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(metTrailIncreaseTrailBG[0], GameEventType.CameraRotationSpeedUpDownElectric2D));
            List<MusicEvent> metBgMF = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, _mazeRotSpeedUpDrop, DURATION_MAX);
            ret_GE.AddRange(mapper.PopulateGE(metBgMF, GameEventType.BGColorRandomizeFade));

            // Sorting last makes the output order independent of the order the sections are
            // written in; the -1 ad event and the countdown flags land by their timestamps.
            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
