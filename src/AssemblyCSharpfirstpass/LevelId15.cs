/*
 * Builds level 15's game events from the song's events using the mapper's slicing helpers. Every
 * event rotates the player, and the top 30% by altitude rank zoom the camera. The background is
 * randomized once up front and again on each event up to time 31. From 57 to 86, the first event
 * gets CameraRotationStartStop and CameraRotationSpeedUpDown events with value true, and each
 * event gets a BGColorBurst. From 86 to DURATION_MAX, the first event gets a SpeedUpDown with
 * value false and a rotation-direction change, and each event gets a BGColorRandomizeFade. All
 * blocks are merged and sorted by time.
 */
using System.Collections.Generic;
using UnityEngine;
using static AssemblyCSharpfirstpass.LevelConfig;

namespace AssemblyCSharpfirstpass
{
    public class LevelId15 : LevelConfig
    {
        
        /// <summary>
        /// mEAltitude arrives in altitude order, because GetGameEvents leaves it that way after
        /// SetMinMaxAlt.
        /// </summary>
        public List<GameEvent> MapMusicEventsToGameEvents(MusicToGameEventsMapper mapper, List<MusicEvent> mEAltitude)
        {
            List<GameEvent> gameEvents = new List<GameEvent>();
            // Sorts a copy, so the altitude-ordered list that the later band slices read keeps its
            // order.
            List<MusicEvent> musicEvents = new List<MusicEvent>(mEAltitude);
            musicEvents.Sort(MEComparator.TimeStampComparator);




            // These window bounds are in TimeStamp units, and
            // GetMusicEventsAltByPercentageTimeByExact uses them as inclusive limits.
            float timeColorRandomize01 = 31;
            float timeBurstBackBlue = 57;
            float timeFlagBurstMode = 86;

            //all events
            List<MusicEvent> allMusicEvents = mapper.GetMusicEventsAltByPercentage(musicEvents, 0, 1);

            //move player
            gameEvents.AddRange(mapper.PopulateGE(allMusicEvents, GameEventType.PlayerRotation));
            //camera zooms depending on music level
            List<MusicEvent> highMusicEvents = mapper.GetMusicEventsAltByPercentage(mEAltitude, 0.7f, 1);
            // Only the loudest 30% zoom the camera, e.g. events 70 to 99 of 100 by altitude.
            gameEvents.AddRange(mapper.PopulateGE(highMusicEvents, GameEventType.CameraZoomDownUpElectric2D));


            //randomize c01
            MusicEvent me = mapper.PopulateMEWithTime(-1);
            // A placeholder at time -1 sets a first background colour ahead of every song event
            // with a non-negative time.
            gameEvents.AddRange(mapper.PopulateGE(me, GameEventType.BGColorRandomize));
            List<MusicEvent> mesRandomizeC01 = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1, 0, timeColorRandomize01);
            gameEvents.AddRange(mapper.PopulateGE(mesRandomizeC01, GameEventType.BGColorRandomize));
            

            //startRotation & initial backgroundBurst
            List<MusicEvent> mesFirstMiddleBurst = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1, timeBurstBackBlue, timeFlagBurstMode);
            // The window must hold at least one event, or the [0] lookups below throw. The start
            // and speed-up flags each go on their own PopulateMESame copy, because adding 'value'
            // twice to one Params would throw. The burst-mode flag fires POST_EXPLOSION_COUNTDOWN
            // before that first event.
            mesFirstMiddleBurst.Sort(MEComparator.TimeStampComparator);

            
            //start rotating
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mesFirstMiddleBurst[0]), GameEventType.CameraRotationStartStopElectric2D, true));

            //speed up the rotation
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mesFirstMiddleBurst[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, true));

            //burst colors
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mesFirstMiddleBurst), GameEventType.BGColorBurst));


            //change the burstMode flag from flashing back to normal on pressing btn
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEWithTime(mesFirstMiddleBurst[0].TimeStamp - POST_EXPLOSION_COUNTDOWN), GameEventType.BurstModeFlagElectric2D));




            //slow down camera rotation
            List<MusicEvent> mesCameraRotationSlow = mapper.GetMusicEventsAltByPercentageTimeByExact(mEAltitude, 0, 1, timeFlagBurstMode, DURATION_MAX);
            mesCameraRotationSlow.Sort(MEComparator.TimeStampComparator);
            // This also needs an event at or after 86. It passes false where the earlier speed-up
            // call passed true.
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mesCameraRotationSlow[0]), GameEventType.CameraRotationSpeedUpDownElectric2D, false));

            //change background color on burst mode
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMEsSame(mesCameraRotationSlow), GameEventType.BGColorRandomizeFade));

            //changeRotationDirection
            gameEvents.AddRange(mapper.PopulateGE(mapper.PopulateMESame(mesCameraRotationSlow[0]), GameEventType.CameraChangeRotationDirElectric2D)); 

            gameEvents.Sort(GameEventComparator.TimeStampComparator);

            return gameEvents;
        }
    }
}
