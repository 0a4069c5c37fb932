/*
 * Builds level 16's game events. Every song event rotates the player, and the top 30% by altitude
 * rank zoom the camera. A placeholder at time -1 randomizes the background once ahead of the
 * song's events. The blocks are merged and sorted by time.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class LevelId16 : LevelConfig
    {
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
            musicEvents.Sort(MEComparator.TimeStampComparator);



            //all events
            List<MusicEvent> allMusicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);

            //move player
            gameEvents.AddRange(mapper.PopulateGE(allMusicEvents, GameEventType.PlayerRotation));
            
            //camera zooms depending on music level
            List<MusicEvent> highMusicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1);
            // With 15 events, the 0.7 to 1 slice covers indices 9 to 14, six events.
            gameEvents.AddRange(mapper.PopulateGE(highMusicEvents, GameEventType.CameraZoomDownUpElectric2D));


            //initial randomize
            MusicEvent me = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(me, GameEventType.BGColorRandomize));


            gameEvents.Sort(GameEventComparator.TimeStampComparator);

            return gameEvents;
        }
    }
}
