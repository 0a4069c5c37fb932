/*
 * Turns a song's music events, each an altitude and a time stamp, into game events. GetGameEvents
 * first drops events outside the global altitude thresholds. It then thins out events that come
 * too soon after the last kept one. Next it sorts the rest by altitude, storing the lowest and
 * highest altitude in GameConfig, and passes them to the overridable MapMusicEventsToGameEvents.
 * Subclasses and per-level configs cut that list into altitude-rank bands and time windows with
 * the slicing helpers, then wrap each chosen event in a typed GameEvent through PopulateGE.
 * SongDuration is set at construction and marks the song's end for the fraction-based and
 * nearest-event lookups.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    public class MusicToGameEventsMapper
    {
        private List<MusicEvent> _musicEvents;
        /// <summary>
        /// Holds the time stamp of the list's last element at construction, which is the song's end
        /// only if the list arrives in time order; an empty list throws here.
        /// </summary>
        protected float SongDuration;

        public MusicToGameEventsMapper(List<MusicEvent> musicEvents)
        {
            _musicEvents = musicEvents;
            SongDuration = musicEvents[musicEvents.Count - 1].TimeStamp;
        }

        /// <summary>
        /// The base version yields no events. Each game mode overrides it, and GetGameEvents calls
        /// it with the altitude-sorted list.
        /// </summary>
        protected virtual List<GameEvent> MapMusicEventsToGameEvents(List<MusicEvent> musicEvents)
        {
            return new List<GameEvent>();
        }

        /// <summary>
        /// Start and end are fractions of SongDuration, both inclusive: with SongDuration 200, 0.2
        /// to 0.4 keeps time stamps 40 through 80. It filters a copy, so the input list and its
        /// order are kept.
        /// </summary>
        public List<MusicEvent> FilterTimeByPerc(List<MusicEvent> events, float startTime, float endTime)
        {
            List<MusicEvent> eventsFiltered = new List<MusicEvent>(events);

            float realST = startTime * SongDuration;
            float realET = endTime * SongDuration;
            eventsFiltered.RemoveAll(
                e => e.TimeStamp < realST || e.TimeStamp > realET
                );
          
            return eventsFiltered;
        }
        /// <summary>
        /// Works like FilterTimeByPerc but takes absolute, inclusive time bounds.
        /// </summary>
        public List<MusicEvent> FilterTimeByExact(List<MusicEvent> events, float startTime, float endTime)
        {
            List<MusicEvent> eventsFiltered = new List<MusicEvent>(events);           
            eventsFiltered.RemoveAll(
                e => e.TimeStamp < startTime || e.TimeStamp > endTime
                );
       
            return eventsFiltered;
        }
        
        

        public List<GameEvent> GetGameEvents()
        {
            // Altitude filtering runs first, so an out-of-range event cannot be the reference that
            // drops its neighbour during time thinning. Both steps return new lists, so the list
            // given to the constructor is never reordered.
            _musicEvents = FilterGlobalAlt(_musicEvents, GameConfig.ALT_THRESHOLD_MIN, GameConfig.ALT_THRESHOLD_MAX);
            _musicEvents = FilterCloseEventsInTime(_musicEvents, GameConfig.MIN_DIFF_EVENTS_TIME_IGNORE);
                        
            // Must run last: it sorts _musicEvents by altitude in place, and the rank slicing in
            // MapMusicEventsToGameEvents depends on that order. If filtering left no events, the
            // indexing inside throws.
            SetMinMaxAlt(_musicEvents);
           
            List <GameEvent> gameEvents =  MapMusicEventsToGameEvents(_musicEvents);
            return gameEvents;
        }
        private void SetMinMaxAlt(List<MusicEvent> musicEvents)
        {
            musicEvents.Sort(MEComparator.AltitudeComparator);
            GameConfig.MAX_ALT = musicEvents[musicEvents.Count - 1].Altitude;
            GameConfig.MIN_ALT = musicEvents[0].Altitude;
        }

        /// <summary>
        /// Assumes gameEvents is already in time order. Only a strictly later event stops the scan,
        /// so the new event lands after any existing event with the same time stamp.
        /// </summary>
        protected void AddTestEventsAtTimeStamp(List<GameEvent> gameEvents, GameEvent testGameEvent)
        {
            for (int i = 0; i < gameEvents.Count; i++)
            {
                // Inserts before the first later event; if none is later, it goes at the end.
                if (gameEvents[i].MusicEvent.TimeStamp > testGameEvent.MusicEvent.TimeStamp)
                {
                    gameEvents.Insert(i, testGameEvent);
                    return;
                }
            }
            gameEvents.Add(testGameEvent);
        }
        public List<GameEvent> PopulateGE(MusicEvent musicEvent, GameEventType gameEventType)
        {
            // Wraps the single event in a list so both overloads share one loop; the result keeps
            // the input order.
            return PopulateGE(new List<MusicEvent>(){ musicEvent}, gameEventType);
        }
        public List<GameEvent> PopulateGE(List<MusicEvent> musicEvents, GameEventType gameEventType)
        {
            List<GameEvent> gameEvents = new List<GameEvent>();
            foreach (MusicEvent me in musicEvents)
            {
                gameEvents.Add(PopulateGameEventWithType(me, gameEventType));
            }
            return gameEvents;
        }
        /// <summary>
        /// Writes the value into each event's own Params under 'value', changing the caller's
        /// events. Hashtable.Add throws if an event already holds that key, so level configs pass
        /// fresh PopulateMESame copies when they set a value twice at the same moment.
        /// </summary>
        public List<GameEvent> PopulateGE(List<MusicEvent> musicEvents, GameEventType gameEventType, object paramValue)
        {            
            foreach (MusicEvent me in musicEvents)
            {
                me.Params.Add("value", paramValue);
            }
            return PopulateGE(musicEvents,gameEventType);
        }
        public List<GameEvent> PopulateGE(MusicEvent me, GameEventType gameEventType, object paramValue)
        {
            me.Params.Add("value", paramValue);
            return PopulateGE(me, gameEventType);
        }
        /// <summary>
        /// Maps each GameEventType to the class that plays it and passes the MusicEvent through.
        /// CameraChangeRotationDirElectric2D builds CameraRotationDirectionElectric2D, and
        /// BurstModeFlagElectric2D builds BurstModeFlag. Any type without a case throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        protected GameEvent PopulateGameEventWithType(MusicEvent musicEvent, GameEventType gameEventType)
        {
            switch (gameEventType)
            {
                case GameEventType.PlayerScale:
                    return new PlayerScale(musicEvent);
                case GameEventType.DropDownBox:
                    return new DropDownBox(musicEvent);
                case GameEventType.RotatingBox:
                    return new RotatingBox(musicEvent);
                case GameEventType.PlayerRotation:
                    return new PlayerRotation(musicEvent);
                case GameEventType.BoxStar:
                    return new BoxStar(musicEvent);                
                case GameEventType.HeightObs:
                    return new HeightObs(musicEvent);
                case GameEventType.BGColorAnimPlat2D:
                    return new BGColorAnimPlat2D(musicEvent);
                case GameEventType.HeightObsPlatformPosition:
                    return new HeightObsPlatformPosition(musicEvent);

                case GameEventType.CameraShakeElectric2D:
                    return new CameraShakeElectric2D(musicEvent);
                case GameEventType.CameraOrientationChangePlat2D:
                    return new CameraOrientationChangePlat2D(musicEvent);
                case GameEventType.E2DObstacle:
                    return new E2DObstacle(musicEvent);
                case GameEventType.CameraRotationSpeedUpDownElectric2D:
                    return new CameraRotationSpeedUpDownElectric2D(musicEvent);
                case GameEventType.BGColorBurst:
                    return new BGColorBurst(musicEvent);
                case GameEventType.BGColorBackToOrig:
                    return new BGColorBackToOrig(musicEvent);
                
                case GameEventType.BGColorSetParams:
                   return new BGColorSetParams(musicEvent);
                case GameEventType.BGColorRandomize:
                    return new BGColorRandomize(musicEvent);
                case GameEventType.BGColorRandomizeFade:
                    return new BGColorRandomizeFade(musicEvent);
                
                case GameEventType.TrailTimeSet:
                    return new TrailTimeSet(musicEvent);
                case GameEventType.TrailWidthSet:
                    return new TrailWidthSet(musicEvent);
                
                case GameEventType.CameraChasingLatency:
                    return new CameraChasingLatency(musicEvent);
                case GameEventType.CameraChangeRotationDirElectric2D:
                    return new CameraRotationDirectionElectric2D(musicEvent);
                case GameEventType.CameraZoomDownUpElectric2D:
                    return new CameraZoomDownUpElectric2D(musicEvent);
                case GameEventType.CameraRotationStartStopElectric2D:
                    return new CameraRotationStartStopElectric2D(musicEvent);
                case GameEventType.TurningAngleElectric2D:
                    return new TurningAngleElectric2D(musicEvent);
                case GameEventType.BurstModeFlagElectric2D:
                    return new BurstModeFlag(musicEvent);

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }


        public List<MusicEvent> GetLowAltByPercentage(List<MusicEvent> musicEvents, float percentage)
        {
            List<MusicEvent> musicEventsLowAlt = new List<MusicEvent>();
            // Takes the first Count times percentage events, truncated: 10 events at 0.25 gives 2,
            // which are indices 0 and 1.
            int limit = (int) (musicEvents.Count*percentage);
            for (int i = 0; i < limit; i++)
            {
                musicEventsLowAlt.Add(musicEvents[i]);
            }
            return musicEventsLowAlt;
        }
        public List<MusicEvent> GetHighAltByPercentage(List<MusicEvent> musicEvents, double percentage)
        {
            List<MusicEvent> musicEventsHighAlt = new List<MusicEvent>();
            int limit = (int) (musicEvents.Count*percentage);
            // Takes the last Count times percentage events, truncated: 10 events at 0.25 gives a
            // limit of 2, so indices 8 and 9.
            int startIndex = musicEvents.Count - limit;
            for (int i = startIndex; i < musicEvents.Count; i++)
            {
                musicEventsHighAlt.Add(musicEvents[i]);
            }
            return musicEventsHighAlt;
        }

        protected List<MusicEvent> FilterGlobalAlt(List<MusicEvent> musicEvents, float altThresholdMin, float altThresholdMax)
        {
            List<MusicEvent> musicEventsFiltered = new List<MusicEvent>();
            foreach (MusicEvent me in musicEvents)
            {
                // Both thresholds are inclusive. They are compared with the stored Altitude, which
                // the MusicEvent constructors already multiplied by 1000, and input order is kept.
                if (me.Altitude >= altThresholdMin && me.Altitude <= altThresholdMax)
                {
                    musicEventsFiltered.Add(me);
                }
            }
            return musicEventsFiltered;
        }       
        protected List<MusicEvent> FilterCloseEventsInTime(List<MusicEvent> musicEvents, float minEventDiffInTime)
        {
            List<MusicEvent> astsDiff = new List<MusicEvent>();          
            for (int i = 0; i < musicEvents.Count; i++)
            {
                MusicEvent ast1 = musicEvents[i];                
                if(astsDiff.Count > 0)
                {
                    // Measures against the last kept event, not the previous one. With a 0.3 gap
                    // and times 0, 0.2 and 0.4, the 0.2 event is dropped and 0.4 is kept because
                    // it is 0.4 after 0. The first event is always kept.
                    float diff = Math.Abs(ast1.TimeStamp - astsDiff[astsDiff.Count - 1].TimeStamp);
                    if (diff >= minEventDiffInTime) {
                        astsDiff.Add(ast1);
                    }
                }else
                {
                    astsDiff.Add(ast1);
                }                    
            }
            Debug.Log("result=" + astsDiff.Count);
            return astsDiff;
        }

        /// <summary>
        /// Finds gaps wider than maxEventDiffInTimeGroup between neighbours and keeps the events on
        /// both sides, expecting time order. Times 0, 1, 5, 6, 10 with a limit of 2 give 1, 5, 6,
        /// 10. Times 0, 4, 8 give 0, 4, 8, because 4 ends one gap and starts the next and the
        /// reference check stops it being added twice. Fewer than two events give an empty list.
        /// </summary>
        public List<MusicEvent> GetDoubleAnchorsEventsOfGroups(List<MusicEvent> musicEvents, float maxEventDiffInTimeGroup)
        {
            List<MusicEvent> groupAnchors = new List<MusicEvent>();
            for (int i = 0; i < musicEvents.Count - 1; i++)
            {
                MusicEvent ast1 = musicEvents[i];
                MusicEvent ast2 = musicEvents[i + 1];
                float diffAst1Ast2 = ast2.TimeStamp - ast1.TimeStamp;
                if (diffAst1Ast2 > maxEventDiffInTimeGroup)
                {                
                    if (groupAnchors.Count == 0)
                        groupAnchors.Add(ast1);
                    else 
                        if(groupAnchors[groupAnchors.Count - 1] != ast1)
                        groupAnchors.Add(ast1);
                    groupAnchors.Add(ast2);
                }   
            }
            Debug.Log("Nr of Groups Anchor Total = " + groupAnchors.Count);            
            return groupAnchors;
        }
        /// <summary>
        /// Keeps only the event after each wide gap, which is the start of each later group. Times
        /// 0, 1, 5, 6, 10 with a limit of 2 give 5 and 10, and the first group's start is never
        /// included.
        /// </summary>
        public List<MusicEvent> GetSingleAnchorsEventsOfGroups(List<MusicEvent> musicEvents, float maxEventDiffInTimeGroup)
        {
            List<MusicEvent> groupAnchors = new List<MusicEvent>();
            for (int i = 0; i < musicEvents.Count - 1; i++)
            {
                MusicEvent ast1 = musicEvents[i];
                MusicEvent ast2 = musicEvents[i + 1];
                float diffAst1Ast2 = ast2.TimeStamp - ast1.TimeStamp;
                if (diffAst1Ast2 > maxEventDiffInTimeGroup)
                {                   
                    groupAnchors.Add(ast2);
                }
            }
            Debug.Log("Nr of Groups Anchor Total = " + groupAnchors.Count);
            return groupAnchors;
        }
        
        /// <summary>
        /// Selects by altitude rank first and then by a fraction of SongDuration, so the
        /// percentages refer to the whole list's ranking. The result keeps the input order and is
        /// not re-sorted by time.
        /// </summary>
        public List<MusicEvent> GetMusicEventsAltByPercentageTimeByPerc(List<MusicEvent> musicEvents, float percMin, float percMax, float startTime, float endTime)
        {
            List<MusicEvent> musicEventsAuxAlt = GetMusicEventsAltByPercentage(musicEvents, percMin, percMax);
            List<MusicEvent> musicEventsAuxTime = FilterTimeByPerc(musicEventsAuxAlt, startTime, endTime);           
            return musicEventsAuxTime;
        }
        /// <summary>
        /// Works like the fraction version but with absolute, inclusive times, and sorts the result
        /// by time, so [0] on it is the earliest match.
        /// </summary>
        public List<MusicEvent> GetMusicEventsAltByPercentageTimeByExact(List<MusicEvent> musicEvents, float percMin, float percMax, float startTime, float endTime)
        {
            List<MusicEvent> musicEventsAuxAlt = GetMusicEventsAltByPercentage(musicEvents, percMin, percMax);
            List<MusicEvent> musicEventsAuxTime = FilterTimeByExact(musicEventsAuxAlt, startTime, endTime);
            musicEventsAuxTime.Sort(MEComparator.TimeStampComparator);
            return musicEventsAuxTime;
        }

        /// <summary>
        /// Returns the earliest event in the rank band whose time stamp falls between startTime and
        /// SongDuration; it throws when none qualifies.
        /// </summary>
        public MusicEvent GetNearestMEAltByPercTimeByExact(List<MusicEvent> musicEvents, float percMin, float percMax, float startTime)
        {
            float endTime = SongDuration;
            List<MusicEvent> musicEventsAlt = GetMusicEventsAltByPercentageTimeByExact(musicEvents, percMin, percMax, startTime, endTime);
            musicEventsAlt.Sort(MEComparator.TimeStampComparator);
            return musicEventsAlt[0];
        }

        public MusicEvent GetNearestBackwardMusicEventAltByPercentageTimeByExact(List<MusicEvent> musicEvents, float percMin, float percMax, float startTime)
        {
            // Sorts the caller's list in place; when the nearest event is the first, it is its own
            // backward neighbour.
            musicEvents.Sort(MEComparator.TimeStampComparator);
            MusicEvent musicEventInit = GetNearestMEAltByPercTimeByExact(musicEvents, percMin, percMax, startTime);
            // The neighbour comes from the whole time-sorted list, so it need not lie in the
            // requested rank band.
            int index = Math.Max(0, musicEvents.IndexOf(musicEventInit) - 1);           
            return musicEvents[index];
        }
        /// <summary>
        /// Returns the earliest event of any altitude between startTime and SongDuration; it throws
        /// when none qualifies.
        /// </summary>
        public MusicEvent GetNearestMETimeByExact(List<MusicEvent> musicEvents, float startTime)
        {
            float endTime = SongDuration;
            List<MusicEvent> musicEventsAlt = GetMusicEventsAltByPercentageTimeByExact(musicEvents, 0, 1, startTime, endTime);
            musicEventsAlt.Sort(MEComparator.TimeStampComparator);
            return musicEventsAlt[0];
        }

        public List<MusicEvent> GetMusicEventsAltByPercentage(List<MusicEvent> musicEvents, float percMin, float percMax)
        {
            List<MusicEvent> musicEventsFiltered = new List<MusicEvent>();
            // Both limits are truncated to whole counts, and the kept indices run from limitMin
            // minus 1 to limitMax minus 1, clipped to the list. With 10 events, 0.4 to 0.8 gives
            // indices 3 to 7 and 0.8 to 1 gives 7 to 9, so neighbouring bands both include their
            // boundary event, while 0 to 1 gives all ten. The order is the input's, which is
            // altitude order only when the caller sorted by altitude.
            int limitMin = (int)(musicEvents.Count * percMin);
            int limitMax = (int)(musicEvents.Count * percMax);
            for (int i = limitMin-1; i <= limitMax-1; i++)
            {
                if (i >= 0 && i < musicEvents.Count)
                {
                    musicEventsFiltered.Add(musicEvents[i]);
                }  
            }
            return musicEventsFiltered;
        }
        public MusicEvent PopulateMEWithTime(float time)
        {
            // A placeholder that carries only a time; the constructor's scaling stores its
            // altitude argument of -1 as -1000.
            return new MusicEvent(-1, time);
        }
        public MusicEvent PopulateMESame(MusicEvent me)
        {
            // Makes a new event at the same time stamp with its own empty Params, so values added
            // to the copy leave the source event untouched.
            return new MusicEvent(me.Altitude, me.TimeStamp);
        }
        public List<MusicEvent> PopulateMEsSame(List<MusicEvent> mes)
        {
            List<MusicEvent> result = new List<MusicEvent>();
            mes.ForEach(me => {
                result.Add(PopulateMESame(me)); });
            return result;
        }
        /// <summary>
        /// profile.BGColors.NormalizeColors(), to make r,g,b 0 - 1
        /// </summary>
        public Color[] NormalizeColors(Color[] colors)
        {
            for (int i = 0; i < colors.Length; i++)
            {
                // Converts 0 to 255 channels to 0 to 1 in place and returns the same array, so r
                // 255 becomes 1. The three-argument Color constructor sets alpha to 1, and a
                // second call would divide again.
                colors[i] = new Color(colors[i].r / 255f, colors[i].g / 255f, colors[i].b / 255f);
            }
            return colors;
        }        

    }
}
