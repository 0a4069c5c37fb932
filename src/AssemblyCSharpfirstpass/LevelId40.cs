/*
 * Builds level 40's short list of game events. Every event the mapper picks over the 0 to 1 range
 * drives both player rotation and a background fade, and those picked between 0.7 and 1 also zoom
 * the camera. One BGColorRandomize is placed at time -1 for the ad screen, and the list is sorted
 * by timestamp before it is returned.
 */
namespace AssemblyCSharpfirstpass
{
    using System.Collections.Generic;
    using UnityEngine;

    ///////////////////////  //
    // MEDIA PLAYER CONFIGS //
    //////////////////////////

    public class LevelId40 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> ret_GE = new List<GameEvent>();

            List<MusicEvent> _mEs = new List<MusicEvent>(mEAltitude);
            _mEs.Sort(MEComparator.TimeStampComparator);

            // Player Rotation
            List<MusicEvent> metPlayerRot = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metPlayerRot, GameEventType.PlayerRotation));
            ret_GE.AddRange(mapper.PopulateGE(metPlayerRot, GameEventType.BGColorRandomizeFade));

            // CAMERA CHASING ZOOM OUT TOWARD END
            List<MusicEvent> metZoomOutDown = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            ret_GE.AddRange(mapper.PopulateGE(metZoomOutDown, GameEventType.CameraZoomDownUpElectric2D));

            // AD SCREEN ONLY
            MusicEvent mEBgColorRandFirst = mapper.PopulateMEWithTime(-1f);
            ret_GE.AddRange(mapper.PopulateGE(mEBgColorRandFirst, GameEventType.BGColorRandomize));

            // The sort merges the -1 ad event and the lists added separately into a single
            // timestamp order.
            ret_GE.Sort(GameEventComparator.TimeStampComparator);
            return ret_GE;
        }
    }
}
