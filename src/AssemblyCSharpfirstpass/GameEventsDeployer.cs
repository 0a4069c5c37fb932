using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Plays the current level's song, TIME_TO_START after the level starts, and activates each game
    /// event when the song reaches its time; events timed before the song at once.
    /// </summary>
    public class GameEventsDeployer : MonoBehaviour
    {
        public List<GameEvent> gameEvents;

        /// <summary>
        /// Index of the first game event not activated yet.
        /// </summary>
        protected int nextEventToActivate;

        private List<MusicEvent> _musicEvents;
        private float _levelStartTime;

        /// <summary>
        /// Registers and loads the song here, as scripts read both in their Start. The audio stays
        /// disabled until play begins, so pausing and resuming before that leave it alone.
        /// </summary>
        protected virtual void Awake()
        {
            GameConfig.GameEventsDeployer = this;
            string song = GameConfig.CurrentLevelXml.songResource;
            audio.clip = Resources.Load(song, typeof(AudioClip)) as AudioClip;
            audio.enabled = false;

            // One event per line: altitude and time in seconds.
            _musicEvents = new List<MusicEvent>();
            foreach (string line in (Resources.Load(song, typeof(TextAsset)) as TextAsset).text.Split('\n'))
            {
                string[] altTime = line.Trim().Split(' ');
                if (altTime.Length == 2)
                    _musicEvents.Add(new MusicEvent(altTime[0], altTime[1]));
            }
            _musicEvents.Sort(MEComparator.TimeStampComparator);

            // The global altitude filter keeps the song's whole range.
            GameConfig.ALT_THRESHOLD_MIN = float.MaxValue;
            GameConfig.ALT_THRESHOLD_MAX = float.MinValue;
            foreach (MusicEvent me in _musicEvents)
            {
                GameConfig.ALT_THRESHOLD_MIN = Mathf.Min(GameConfig.ALT_THRESHOLD_MIN, me.Altitude);
                GameConfig.ALT_THRESHOLD_MAX = Mathf.Max(GameConfig.ALT_THRESHOLD_MAX, me.Altitude);
            }
        }

        protected virtual void Start()
        {
            _levelStartTime = Time.time;
            gameEvents = CreateMapper(_musicEvents).GetGameEvents();
        }

        protected virtual MusicToGameEventsMapper CreateMapper(List<MusicEvent> musicEvents)
        {
            return new MusicToGameEventsMapperPlat2d(musicEvents);
        }

        protected virtual void Update()
        {
            if (!audio.enabled && Time.time - _levelStartTime >= GameConfig.TIME_TO_START)
            {
                audio.enabled = true;
                audio.Play();
            }
            while (nextEventToActivate < gameEvents.Count && IsDue(gameEvents[nextEventToActivate]))
            {
                Activate(gameEvents[nextEventToActivate]);
                nextEventToActivate++;
            }
        }

        protected virtual void Activate(GameEvent gameEvent)
        {
            gameEvent.ActivateSelf();
        }

        private bool IsDue(GameEvent gameEvent)
        {
            return gameEvent.MusicEvent.TimeStamp < 0 || (audio.isPlaying && audio.time >= gameEvent.MusicEvent.TimeStamp);
        }
    }
}
