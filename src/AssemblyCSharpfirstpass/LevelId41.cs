/*
 * Builds level 41's game events with no time windows, so each effect is chosen only by the
 * mapper's bounds over the whole track. Full-range picks drive player rotation, 0.7 to 1 fades the
 * background and 0.6 to 1 zooms the camera. Three bands set camera chasing latency, 0.9 to 1
 * changes camera orientation, and a BGColorRandomize sits at time -1 for the ad screen. Everything
 * is sorted by timestamp at the end.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId41 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // Player Rotation
            List<MusicEvent> metPlayerRot = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metPlayerRot, GameEventType.PlayerRotation));

            // BG COLOR RANDOMIZE WITH INFINITE PLAY 
            List<MusicEvent> metsBGColorRand2 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metsBGColorRand2, GameEventType.BGColorRandomizeFade));

            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metZoomOutDown = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.6f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));

            // CAMERA CHASING LATENCY END
            List<MusicEvent> metCamLat1_1 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);
            List<MusicEvent> metCamLat1_2 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.8f, 0.89f);
            List<MusicEvent> metCamLat1_3 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 0.79f);
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_1, GameEventType.CameraChasingLatency, 0.3f));
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_2, GameEventType.CameraChasingLatency, 0.1f));
            ret_GE.AddRange(mapper.PopulateGE(metCamLat1_3, GameEventType.CameraChasingLatency, 0.08f));

            // END ORIENTATION INCREASE
            List<MusicEvent> metOrientationIncrease = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);
            // Orientation changes reuse the 0.9 to 1 bounds of the top latency band.
            ret_GE.AddRange(mapper.PopulateGE(metOrientationIncrease, GameEventType.CameraOrientationChangePlat2D));

            // AD SCREEN ONLY
            MusicEvent mEBgColorRandFirst = mapper.PopulateMEWithTime(-1f);
            ret_GE.AddRange(mapper.PopulateGE(mEBgColorRandFirst, GameEventType.BGColorRandomize));

            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
