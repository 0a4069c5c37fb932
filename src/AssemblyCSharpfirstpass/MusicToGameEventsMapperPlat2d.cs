/*
 * Builds the platform 2D mode's game events from altitude-rank slices of the filtered events. It
 * returns RotatingBox events for the lowest tenth of the ranking and HeightObs events for the 65
 * to 80% band, merged and sorted by time.
 */
using System.Collections.Generic;

namespace AssemblyCSharpfirstpass
{
    public class MusicToGameEventsMapperPlat2d : MusicToGameEventsMapper
    {
        public MusicToGameEventsMapperPlat2d(List<MusicEvent> musicEvents) : base(musicEvents)
        {
        }

        protected override List<GameEvent> MapMusicEventsToGameEvents(List<MusicEvent> mEAltitude)
        {
            // Takes the 0.9 to 1 rank band, then keeps only events between 20% and 40% of
            // SongDuration; with SongDuration 200, that is times 40 to 80.
            List<MusicEvent> mEAltitudeBg = GetMusicEventsAltByPercentageTimeByPerc(mEAltitude, 0.9f, 1, 0.2f, 0.4f);
            List<MusicEvent> mEAltitudeBbg = GetMusicEventsAltByPercentageTimeByPerc(mEAltitude, 0.9f, 1, 0.01f, 0.2f);
            List<MusicEvent> mEAltitudeObs = GetMusicEventsAltByPercentage(mEAltitude, 0.8f, 1);
            // With 10 events, this band covers indices 5 to 7.
            List<MusicEvent> mEAltitudeObs2 = GetMusicEventsAltByPercentage(mEAltitude, 0.65f, 0.8f);
            List<MusicEvent> mEAltitudeObs3 = GetMusicEventsAltByPercentage(mEAltitude, 0.40f, 0.65f);
            // With 10 events, this slice holds only index 0, the first in altitude order.
            List<MusicEvent> mEAltitudeCoin = GetMusicEventsAltByPercentage(mEAltitude, 0.0f, 0.1f);

            List<GameEvent> gameEventsCameraOrientationChange = PopulateGE(mEAltitudeBg, GameEventType.CameraOrientationChangePlat2D);
            List<GameEvent> gameEventsBgElectric = PopulateGE(mEAltitudeBbg, GameEventType.BGColorAnimPlat2D);
            List<GameEvent> gameEventsObs = PopulateGE(mEAltitudeObs, GameEventType.HeightObs);
            List<GameEvent> gameEventsObs2 = PopulateGE(mEAltitudeObs2, GameEventType.HeightObs);
            List<GameEvent> gameEventsObs3 = PopulateGE(mEAltitudeObs3, GameEventType.PlayerScale);
            List<GameEvent> gameEventsObs3Bg = PopulateGE(mEAltitudeObs3, GameEventType.BGColorAnimPlat2D);
            List<GameEvent> gameEventsCoin = PopulateGE(mEAltitudeCoin, GameEventType.RotatingBox);



            List<GameEvent> gameEventsObsGroupAnchors = PopulateGE(GetDoubleAnchorsEventsOfGroups(mEAltitudeObs, GameConfig.MAX_DIFF_EVENTS_TIME_GROUP), GameEventType.HeightObsPlatformPosition);

            List<GameEvent> gameEventsMixed = new List<GameEvent>();
            gameEventsMixed.AddRange(gameEventsCoin);

            gameEventsMixed.AddRange(gameEventsObs2);



            // The coin and obstacle blocks are appended one after the other, so this sort merges
            // them into a single timeline.
            gameEventsMixed.Sort(GameEventComparator.TimeStampComparator);
            return gameEventsMixed;
        }
    }
}
