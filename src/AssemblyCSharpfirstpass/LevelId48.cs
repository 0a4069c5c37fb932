/*
 * Builds level 48's events from a time-sorted copy of the music events, which every mapper call
 * here reads instead of the caller's list. Full-range picks drive player rotation, and the first
 * of them starts camera rotation. The single events nearest 10, 19, 26 and 37 change direction,
 * recolor, stop rotation and fade. The first event between 47 and 74 triggers a burst and restarts
 * and speeds up rotation, with burst mode flagged POST_EXPLOSION_COUNTDOWN earlier, and everything
 * is sorted by timestamp at the end.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;
    using static AssemblyCSharpfirstpass.LevelConfig;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId48 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            // Sorting a copy leaves the caller's list in its order; List's copy constructor copies
            // references, so the event objects themselves are shared.
            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // CONSTANTS
            float _camSwitch1 = 10f;
            float _camSwitch2 = 19f;
            float _camRotStop = 26f;
            float _trailModDown = 37f;
            float _mazePauseStart = 47f;
            float _trailModUp = 74f;
            float _bgColorBurst1 = 121f;

            // This pick is made once from the sorted copy and reused: every element gets player
            // rotation, and element 0 starts camera rotation, which throws if the pick is empty.
            List<MusicEvent> _mEs_Local = mapper.GetMusicEventsAltByPercentage(_mEs, 0f, 1f);

            // Player Rotation
            ret_GE.AddRange(mapper.PopulateGE(_mEs_Local, GameEventType.PlayerRotation));

            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metZoomOutDown = mapper.GetMusicEventsAltByPercentage(_mEs, 0.7f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));

            // ONLY AD SCREEN
            MusicEvent metBgColorRandom = mapper.PopulateMEWithTime(-1f);
            ret_GE.AddRange(mapper.PopulateGE(metBgColorRandom, GameEventType.BGColorRandomize));

            //CAM ROT START
            ret_GE.AddRange(mapper.PopulateGE(_mEs_Local[0], GameEventType.CameraRotationStartStopElectric2D, true));

            // CAM SWITCH
            MusicEvent metCamSwitch1 = mapper.GetNearestMETimeByExact(_mEs, _camSwitch1);
            // The event nearest 10 gets both a direction change and a BGColorRandomize, and the
            // next block does the same for 19.
            ret_GE.AddRange(mapper.PopulateGE(metCamSwitch1, GameEventType.CameraChangeRotationDirElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(metCamSwitch1, GameEventType.BGColorRandomize));

            MusicEvent metCamSwitch2 = mapper.GetNearestMETimeByExact(_mEs, _camSwitch2);
            ret_GE.AddRange(mapper.PopulateGE(metCamSwitch2, GameEventType.CameraChangeRotationDirElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(metCamSwitch2, GameEventType.BGColorRandomize));

            // CAM ROT STOP
            MusicEvent metRotMazeSpeed1 = mapper.GetNearestMETimeByExact(_mEs, _camRotStop);
            // This passes false, against true for the rotation starts at the first pick and in the
            // 47 to 74 section.
            ret_GE.AddRange(mapper.PopulateGE(metRotMazeSpeed1, GameEventType.CameraRotationStartStopElectric2D, false));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metRotMazeSpeed1), GameEventType.BGColorRandomizeFade));

            MusicEvent metBgColorReset = mapper.GetNearestMETimeByExact(_mEs, _trailModDown);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metBgColorReset), GameEventType.BGColorRandomizeFade));

            // BG COLOR BURST
            List<MusicEvent> metMazeStopBgColor2 = mapper.GetMusicEventsAltByPercentageTimeByExact(_mEs, 0f, 1f, _mazePauseStart, _trailModUp);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metMazeStopBgColor2[0]), GameEventType.BGColorBurst));

            // REDUCE SPEED UP
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metMazeStopBgColor2[0]), GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metMazeStopBgColor2[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
            // Burst mode is flagged POST_EXPLOSION_COUNTDOWN before the window's first event: an
            // event at 48, for example, puts the flag at 48 minus the countdown.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(metMazeStopBgColor2[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
