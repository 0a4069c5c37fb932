/*
 * Builds timelines of game events for several levels from a song's list of music events. Each
 * LevelId class has a MapMusicEventsToGameEvents method that asks the MusicToGameEventsMapper for
 * music events. It picks them by an altitude range, with bounds between 0 and 1, and often by a
 * time window, then converts each pick into game events of a chosen GameEventType, some with an
 * extra value. Fixed times split the song into sections, and a section's first event often carries
 * a cluster of camera, trail and background events, plus a BurstModeFlagElectric2D event placed
 * POST_EXPLOSION_COUNTDOWN earlier. Both constants come from LevelConfig through the static
 * import. Events are appended section by section rather than in time order, so each method sorts
 * the finished list by timestamp before returning it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Level with the most sections: an intro up to 29, platform changes at 36.7, 43.7, 51 and
    /// 58.7, a trail section to 94, a rotation stretch to 104, a second trail section to 133.5, and
    /// a final section that repeats the cluster placed at 29.
    /// </summary>
    public class LevelId12 : LevelConfig
    {
        public LevelId12() : base()
        {
        }
        /// <summary>
        /// Expects mEAltitude to hold at least one music event in each window whose first element
        /// is taken (29 to 66.7, 94 to 104, and after 133.5), because indexing an empty list throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> sortedMEAltitude = new List<MusicEvent>(mEAltitude);
            sortedMEAltitude.Sort(MEComparator.TimeStampComparator);


            // Section boundaries on the same scale as MusicEvent.TimeStamp. Most of them close one
            // window and open the next, so moving one shifts two sections.
            float changePlatForm1 = 29f;
            float changePlatForm2 = 36.7f;
            float changePlatForm3 = 43.7f;
            float changePlatForm4 = 51f;
            float changePlatForm5 = 58.7f;
            float changePlatEveryWhere = 66.7f;

            float toElectric2D1 = 94f;
            float toElectric2D2 = 104f;

            float endTime = 133.5f;


            // The full range 0 to 1 over the whole song makes every selected music event drive a
            // player rotation, whatever section it falls in.
            List<MusicEvent> musicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents, GameEventType.PlayerRotation));

            // Upper band across all sections. Events in this band before 29 also get a second zoom
            // from the 0-to-29 selection below.
            List<MusicEvent> musicEvents2 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents2, GameEventType.CameraZoomDownUpElectric2D));



            // A timestamp of -1 puts this randomize ahead of the windows that start at 0, so after
            // the final sort it comes before every event drawn from them.
            MusicEvent musicEvent = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent, GameEventType.BGColorRandomize));


            List<MusicEvent> musicEvents3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, 0, changePlatForm1);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(musicEvents3), GameEventType.CameraZoomDownUpElectric2D));

            List<MusicEvent> musicEvents4 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, changePlatForm1, changePlatEveryWhere);
            // Sorting makes [0] the earliest music event in the 29 to 66.7 window, and that event
            // anchors the seven-event cluster below.
            musicEvents4.Sort(MEComparator.TimeStampComparator);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.BGColorBurst));
            // The extra arguments carry each event's value: trail time 10, chasing latency 0.05,
            // and true for the two rotation events.
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.TrailTimeSet, 10f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.CameraChasingLatency, 0.05f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.CameraRotationStartStopElectric2D));
            // The burst-mode flag goes POST_EXPLOSION_COUNTDOWN before the anchor. If the anchor's
            // TimeStamp is 29.3, the flag sits at 29.3 minus the countdown, which can fall before
            // 29 and so inside the intro.
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(musicEvents4[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));
            // The 0.8-to-1 band over the same window adds a burst on each high event. The anchor
            // gets a second burst if it lies in that band.
            List<MusicEvent> musicEvents5 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, changePlatForm1, changePlatEveryWhere);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(musicEvents5), GameEventType.BGColorBurst));



            // Each platform change uses the one event GetNearestMETimeByExact returns for its
            // boundary time, over all altitudes. These four times bound no selection.
            MusicEvent musicEvent2 = mapper.GetNearestMETimeByExact(mEAltitude, changePlatForm2);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvent2), GameEventType.CameraOrientationChangePlat2D));


            MusicEvent musicEvent3 = mapper.GetNearestMETimeByExact(mEAltitude, changePlatForm3);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvent3), GameEventType.CameraOrientationChangePlat2D));


            MusicEvent musicEvent4 = mapper.GetNearestMETimeByExact(mEAltitude, changePlatForm4);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvent4), GameEventType.CameraOrientationChangePlat2D));


            MusicEvent musicEvent5 = mapper.GetNearestMETimeByExact(mEAltitude, changePlatForm5);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvent5), GameEventType.CameraOrientationChangePlat2D));



            // From 66.7 to 94 the altitude split sets trail width 7 for events at 0.7 to 1 and 4.5
            // for events at 0 to 0.69. Only the upper band also randomizes the background.
            List<MusicEvent> mettToEl2D = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 1f, changePlatEveryWhere, toElectric2D1);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettToEl2D), GameEventType.TrailWidthSet, 7f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettToEl2D), GameEventType.BGColorRandomize));


            List<MusicEvent> mettToEl2DShort = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 0.69f, changePlatEveryWhere, toElectric2D1);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettToEl2DShort), GameEventType.TrailWidthSet, 4.5f));





            //UNIVERSE ELECTRIC2D


            List<MusicEvent> mettk = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, toElectric2D1, toElectric2D2);
            // Sorted so that [0] is the earliest event from 94 to 104, where rotation is toggled
            // with true. Every event in the window, the anchor included, then flips rotation
            // direction.
            mettk.Sort(MEComparator.TimeStampComparator);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk[0]), GameEventType.CameraRotationStartStopElectric2D,true));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettk), GameEventType.CameraChangeRotationDirElectric2D));



            // The same altitude split as the 66.7 to 94 section, repeated for 104 to 133.5, with
            // the same widths 7 and 4.5.
            List<MusicEvent> mettk3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 1f, toElectric2D2, endTime);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettk3), GameEventType.TrailWidthSet, 7f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettk3), GameEventType.BGColorRandomize));


            List<MusicEvent> mettk3Short = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 0.69f, toElectric2D2, endTime);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettk3Short), GameEventType.TrailWidthSet, 4.5f));



            // An end of DURATION_MAX serves as "to the end of the song". At least one beat must
            // follow endTime, or [0] throws.
            List<MusicEvent> mettk5 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, endTime, DURATION_MAX);
            mettk5.Sort(MEComparator.TimeStampComparator);
            // Mirrors the cluster at the first event after 29 value for value (burst, trail time
            // 10, latency 0.05, both rotation flags, and the flag offset), now anchored at the
            // earliest event after 133.5.
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.BGColorBurst));

            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.TrailTimeSet, 10f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.CameraChasingLatency, 0.05f));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.CameraChangeRotationDirElectric2D, true));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mettk5[0]), GameEventType.CameraRotationStartStopElectric2D));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mettk5[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));

            // Bursts on the 0.8-to-1 band from 133.5 to the end, as in the 29 to 66.7 window.
            List<MusicEvent> mettk6 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1f, endTime, DURATION_MAX);
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mettk6), GameEventType.BGColorBurst));


            // List.Sort is not stable, so events that share a timestamp, such as an anchor's
            // cluster, may come out in any relative order.
            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
   
    /// <summary>
    /// Level with fade randomizing in two windows, 21 to 45 and 87 to the end, leaving 45 to 87
    /// without fades, and with one rotation toggle at 45.
    /// </summary>
    public class LevelId22 : LevelConfig
    {
        public LevelId22() : base()
        {
        }
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> sortedMEAltitude = new List<MusicEvent>(mEAltitude);
            sortedMEAltitude.Sort(MEComparator.TimeStampComparator);

            float endTime = 45;
            float endTime2 = 87;


            MusicEvent musicEvent = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent, GameEventType.BGColorRandomize));

            // The event picked for time 0 over all altitudes gets a second randomize, after the
            // one at -1.
            MusicEvent musicEvent2 = mapper.GetNearestMEAltByPercTimeByExact(mEAltitude, 0, 1, 0);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent2, GameEventType.BGColorRandomize));

            List<MusicEvent> musicEvents2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, 21, endTime);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents2, GameEventType.BGColorRandomizeFade));



            List<MusicEvent> musicEvents3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, endTime2, DURATION_MAX);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents3, GameEventType.BGColorRandomizeFade));

            List<MusicEvent> musicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents, GameEventType.PlayerRotation));



            // A single rotation start/stop at the event picked for 45, where the first fade window
            // ends. This method adds no other CameraRotationStartStopElectric2D event.
            MusicEvent musicEvent62 = mapper.GetNearestMEAltByPercTimeByExact(mEAltitude, 0, 1f, endTime);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent62, GameEventType.CameraRotationStartStopElectric2D));


            // Zoom uses the narrow 0.9-to-1 band here, where the other levels use 0.7 to 1, so
            // fewer events zoom.
            List<MusicEvent> musicEvents10 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.9f, 1f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents10, GameEventType.CameraZoomDownUpElectric2D));


            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
 
    /// <summary>
    /// Level with an intro up to 44 that fades the background on the 0.8-to-1 band, followed by a
    /// latency change and a rotation toggle at 44.
    /// </summary>
    public class LevelId23 : LevelConfig
    {
        public LevelId23() : base()
        {
        }
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> sortedMEAltitude = new List<MusicEvent>(mEAltitude);
            sortedMEAltitude.Sort(MEComparator.TimeStampComparator);

            float endIntro = 44f;


            List<MusicEvent> musicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents, GameEventType.PlayerRotation));

            List<MusicEvent> musicEvents3 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents3, GameEventType.CameraZoomDownUpElectric2D));

            MusicEvent musicEvent = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent, GameEventType.BGColorRandomize));


            //BASE 1******BASE 1

            List<MusicEvent> musicEvents2 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.8f, 1, 0, endIntro);//------------------intro
            gameEvents.AddRange(mapper.PopulateGE(musicEvents2, GameEventType.BGColorRandomizeFade));

            //BASE1 2nd Attack
            MusicEvent musicEvent31 = mapper.GetNearestMEAltByPercTimeByExact(mEAltitude, 0, 1, endIntro);
            // The latency 0.2 travels in the event's Params under "value" rather than as
            // PopulateGE's extra argument. The event returned by the mapper is changed in place.
            musicEvent31.Params.Add("value", 0.2f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent31, GameEventType.CameraChasingLatency));


            //********INTERUPTION 2
            List<MusicEvent> ons = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1, endIntro, DURATION_MAX);
            // ons is not sorted, so which event [0] is depends on the order the mapper returns.
            // The window from 44 on must not be empty.
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(ons[0]), GameEventType.CameraRotationStartStopElectric2D));


            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
    
    /// <summary>
    /// Level with a burst at the first picked event from 18, direction flips on every event from
    /// 27.5 to 53, and background randomizing from 53 onward.
    /// </summary>
    public class LevelId25 : LevelConfig
    {
        public LevelId25() : base()
        {
        }
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> sortedMEAltitude = new List<MusicEvent>(mEAltitude);
            sortedMEAltitude.Sort(MEComparator.TimeStampComparator);

            float firstBurst = 18f;
            float secondPart = 27.5f;
            float thirdPart = 53f;


            List<MusicEvent> musicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents, GameEventType.PlayerRotation));

            List<MusicEvent> musicEvents2 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents2, GameEventType.CameraZoomDownUpElectric2D));

            MusicEvent musicEvent = mapper.PopulateMEWithTime(-1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvent, GameEventType.BGColorRandomize));


            List<MusicEvent> musicEvents3 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, firstBurst, secondPart);
            // musicEvents3 is not sorted, so [0] follows the mapper's order. The same event feeds
            // both this speed change and the burst, and its TimeStamp sets the flag that comes
            // POST_EXPLOSION_COUNTDOWN earlier.
            gameEvents.AddRange(mapper.PopulateGE(musicEvents3[0], GameEventType.CameraRotationSpeedUpDownElectric2D));
            gameEvents.AddRange(mapper.PopulateGE(musicEvents3[0], GameEventType.BGColorBurst));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(musicEvents3[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));


            List<MusicEvent> musicEvents4 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, secondPart, thirdPart);
            // Every event from 27.5 to 53 flips rotation direction, and [0] also gets a burst.
            gameEvents.AddRange(mapper.PopulateGE(musicEvents4, GameEventType.CameraChangeRotationDirElectric2D));
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(musicEvents4[0]), GameEventType.BGColorBurst));


            List<MusicEvent> musicEvents5 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1f, thirdPart, DURATION_MAX);
            // From 53 every event randomizes the background, and events at 0.7 to 1 get a second
            // randomize from the selection below. [0] flips direction once more.
            gameEvents.AddRange(mapper.PopulateGE(musicEvents5, GameEventType.BGColorRandomize));
            gameEvents.AddRange(mapper.PopulateGE(musicEvents5[0], GameEventType.CameraChangeRotationDirElectric2D));

            List<MusicEvent> musicEvents6 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0.7f, 1f, thirdPart, DURATION_MAX);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents6, GameEventType.BGColorRandomize));


            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
   
    /// <summary>
    /// Level with no time windows: every rule spans the whole song.
    /// </summary>
    public class LevelId32 : LevelConfig
    {
        public LevelId32() : base()
        {
        }
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {

            List<GameEvent> gameEvents = new List<GameEvent>();
            List<MusicEvent> sortedMEAltitude = new List<MusicEvent>(mEAltitude);
            sortedMEAltitude.Sort(MEComparator.TimeStampComparator);



            List<MusicEvent> musicEvents5 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0, 1);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents5, GameEventType.PlayerRotation));

            List<MusicEvent> musicEvents6 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents6, GameEventType.CameraZoomDownUpElectric2D));
            // The trail widths are the reverse of LevelId12: the upper band gets 4.5 and the
            // 0-to-0.69 band gets 7.
            gameEvents.AddRange(mapper.PopulateGE(musicEvents6, GameEventType.TrailWidthSet, 4.5f));

            List<MusicEvent> musicEvents7 = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0f, 0.69f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents7, GameEventType.TrailWidthSet, 7f));



            // The fades come from GetSingleAnchorsEventsOfGroups applied to the full 0-to-1
            // selection with 0.4f, not to mEAltitude directly.
            List<MusicEvent> musicEvents = mapper.GetSingleAnchorsEventsOfGroups(musicEvents5, 0.4f);
            gameEvents.AddRange(mapper.PopulateGE(musicEvents, GameEventType.BGColorRandomizeFade));



            gameEvents.Sort(GameEventComparator.TimeStampComparator);
            return gameEvents;
        }
    }
}
