/*
 * Builds level 45's events by mixing whole-track band picks with cues at fixed times. Band picks
 * drive player rotation, zoom, trail width and late direction changes. The time windows 0 to 36
 * and 67 to DURATION_MAX add background fades with 0.7, and GetNearestMETimeByExact ties single
 * camera-rotation cues to the events for 23, 54 and 67. All cues are appended in source order and
 * sorted by timestamp at the end.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;
    using static AssemblyCSharpfirstpass.LevelConfig;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId45 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // Constants
            float _bgCol1 = 23f;
            float _bgCol2Fade1 = 36f;
            float _mazeRotStop = 54f;
            float _trailReset = 67f;

            // Player Rotation
            List<MusicEvent> metPlayerRot = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metPlayerRot, GameEventType.PlayerRotation));

            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metZoomOutDown = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));
            
            // AD SCREEN ONLY
            MusicEvent mEBgColorRandFirst = mapper.PopulateMEWithTime(-1f);
            ret_GE.AddRange(mapper.PopulateGE(mEBgColorRandFirst, GameEventType.BGColorRandomize));

            // INTERALDE BG
            List<MusicEvent> metIntEnter = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, 0f, _bgCol2Fade1);
            // The 0.7 fade is applied to the PopulateMEsSame results rather than to the picked
            // events themselves.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metIntEnter), GameEventType.BGColorRandomizeFade, 0.7f));

            // INTERALDE EXIT
            List<MusicEvent> metIntEnter2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, _trailReset, DURATION_MAX);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metIntEnter2), GameEventType.BGColorRandomizeFade, 0.7f));

            // TRAIL REDUCE
            List<MusicEvent> metBev = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);
            // Trail width is set by band over the whole track: 0.9 to 1 sets 4.5, and 0 to 0.89
            // sets 7 below.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metBev), GameEventType.TrailWidthSet, 4.5f));

            // TRAIL INCREASE
            List<MusicEvent> metAlt20_Bev70 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 0.89f);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(metAlt20_Bev70), GameEventType.TrailWidthSet, 7f));

            // MAZE ROT STARTS
            MusicEvent metCamMazePause = mapper.GetNearestMETimeByExact(mEAltitude, _bgCol1);
            // The start cue at 23 and the stop cue at 54 both use
            // CameraRotationStartStopElectric2D with no bool argument, unlike the call at 67,
            // which passes true.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCamMazePause), GameEventType.CameraRotationStartStopElectric2D));

            // MAZE ROT STOPS
            MusicEvent metCamMazePause2 = mapper.GetNearestMETimeByExact(mEAltitude, _mazeRotStop);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metCamMazePause2), GameEventType.CameraRotationStartStopElectric2D));

            // FAST REDUCED SPEED UP
            MusicEvent metFastReduceSpeedUp_0 = mapper.GetNearestMETimeByExact(mEAltitude, _trailReset);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metFastReduceSpeedUp_0), GameEventType.CameraRotationStartStopElectric2D, true));
            // A second lookup for the same time 67 as the line above, so each of the next two
            // effects gets its own PopulateMESame result.
            MusicEvent metFastReduceSpeedUp_1 = mapper.GetNearestMETimeByExact(mEAltitude, _trailReset);
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metFastReduceSpeedUp_1), GameEventType.CameraRotationSpeedUpDownElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metFastReduceSpeedUp_1), GameEventType.CameraChangeRotationDirElectric2D));

            // CAMERA CHASING DIR CHANGE END
            List<MusicEvent> metMazeChange87_1 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.87f, 1f);
            // Direction changes apply to the mapper's pick between 0.87 and 1 across the whole
            // track.
            ret_GE.AddRange(mapper.PopulateGE(metMazeChange87_1, GameEventType.CameraChangeRotationDirElectric2D));

            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
