/*
 * Builds the run 3D mode's game events. Every filtered event becomes a PlayerRotation, taken in
 * three altitude-rank bands: bottom 40%, 40 to 80%, and top 20%. The altitude range in GameConfig
 * is reset from those bands before the merged list is sorted by time.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharpfirstpass
{
    public class MusicToGameEventsMapperRun3d : MusicToGameEventsMapper
    {
        public MusicToGameEventsMapperRun3d(List<MusicEvent> musicEvents) : base(musicEvents)
        {
        }
        protected override List<GameEvent> MapMusicEventsToGameEvents(List<MusicEvent> musicEvents)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();

            // use this as a copy, not modifying the _musicEvents
            List<MusicEvent> musicEventsCloned = new List<MusicEvent>(musicEvents);
            musicEventsCloned.Sort(MEComparator.AltitudeComparator);
            // With 10 events, the bands cover indices 7 to 9, 3 to 7, and 0 to 3.
            List<MusicEvent> high = GetMusicEventsAltByPercentage(musicEventsCloned, 0.8f, 1f);
            List<MusicEvent> mid = GetMusicEventsAltByPercentage(musicEventsCloned, 0.4f, 0.8f);
            List<MusicEvent> low = GetMusicEventsAltByPercentage(musicEventsCloned, 0f, 0.4f);

            //set min-max alt based on the MEs, we don't want any crazy bumps anywhere.
            GameConfig.MAX_ALT = mid[mid.Count - 1].Altitude;
            // MAX_ALT is taken from the last event of the mid band rather than of the whole list,
            // replacing the range SetMinMaxAlt stored. Fewer than three events leave low empty,
            // and low[0] then throws.
            GameConfig.MIN_ALT = low[0].Altitude;


            List<GameEvent> gameEventsHigh = PopulateGE(high, GameEventType.PlayerRotation);
            List<GameEvent> gameEventsMid = PopulateGE(mid, GameEventType.PlayerRotation);
            List<GameEvent> gameEventsLow = PopulateGE(low, GameEventType.PlayerRotation);


            gameEvents.AddRange(gameEventsHigh);
            gameEvents.AddRange(gameEventsMid);
            gameEvents.AddRange(gameEventsLow);
            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
}
