/*
 * Builds level 46's events in two phases split at _trailReset, 19.7. Whole-track picks drive
 * player rotation and zoom, and a fade with 0.7 is tied to the event nearest time 0. The first
 * event from 19.7 to DURATION_MAX starts and speeds up camera rotation and bursts the background,
 * and burst mode is flagged POST_EXPLOSION_COUNTDOWN before it. The list is sorted by timestamp
 * before it is returned.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;
    using static AssemblyCSharpfirstpass.LevelConfig;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId46 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // CONSTANTS
            float _trailReset = 19.7f;

            // Player Rotation
            List<MusicEvent> metPlayerRot = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metPlayerRot, GameEventType.PlayerRotation));

            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metZoomOutDown = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));

            // BG COLOR
            MusicEvent metBgColorRand2startTime = mapper.GetNearestMETimeByExact(mEAltitude, 0f);
            ret_GE.AddRange(mapper.PopulateGE(metBgColorRand2startTime, GameEventType.BGColorRandomizeFade, 0.7f));

            // BG COLOR RESET
            List<MusicEvent> metBgColorRand2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0f, 1f, _trailReset, DURATION_MAX);
            // [0] needs at least one event between 19.7 and DURATION_MAX; with none, List throws
            // ArgumentOutOfRangeException.
            ret_GE.AddRange(mapper.PopulateGE(metBgColorRand2[0], GameEventType.CameraRotationStartStopElectric2D, true));
            ret_GE.AddRange(mapper.PopulateGE(metBgColorRand2[0], GameEventType.CameraRotationSpeedUpDownElectric2D));
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMESame(metBgColorRand2[0]), GameEventType.BGColorBurst));
            // If the first event after 19.7 is at 20.0, the flag sits at 20.0 minus
            // POST_EXPLOSION_COUNTDOWN, which can fall before 19.7; the final sort puts it in
            // place.
            ret_GE.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(metBgColorRand2[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
