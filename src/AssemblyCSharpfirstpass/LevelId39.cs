/*
 * Builds level 39's game events. Each song event both rotates the player and gets a
 * BGColorRandomizeFade, and the top 30% by altitude rank also zoom the camera. A placeholder at
 * time -1 randomizes the background once ahead of them. Everything is sorted by time at the end.
 */
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class LevelId39 : LevelConfig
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


            //BGColorRandomizeFade
            gameEvents.AddRange(mapper.PopulateGE(allMusicEvents, GameEventType.BGColorRandomizeFade));


            //camera zooms depending on music level
            List<MusicEvent> highMusicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1);
            gameEvents.AddRange(mapper.PopulateGE(highMusicEvents, GameEventType.CameraZoomDownUpElectric2D));


            //initial randomize
            MusicEvent me = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(me, GameEventType.BGColorRandomize));

            




            // Each block above was appended whole, so only this sort interleaves their events into
            // one timeline.
            gameEvents.Sort(GameEventComparator.TimeStampComparator);

            return gameEvents;
        }
    }
}
