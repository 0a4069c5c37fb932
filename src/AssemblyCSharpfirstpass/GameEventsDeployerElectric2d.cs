using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// The Electric2D level's deployer. Each PlayerRotation's target is where it turned the path
    /// agent; the player, PATH_GEN_AGENT_LOOKAHEAD seconds behind, scores by turning there. It also
    /// runs the burst mode, starts the termination countdown while the player strays from the path,
    /// and ends the level.
    /// </summary>
    public class GameEventsDeployerElectric2d : GameEventsDeployer
    {
        public Color playerOriginColor;

        /// <summary>
        /// Index in gameEvents of the PlayerRotation whose target the player reaches next.
        /// </summary>
        public int nextGameEvent;

        /// <summary>
        /// Turns made on target.
        /// </summary>
        public int userScore;

        private int _userScoreCounted;
        private float _burstEndTime;
        private bool _isCompleteRun;
        private bool _isEnded;

        protected override MusicToGameEventsMapper CreateMapper(List<MusicEvent> musicEvents)
        {
            return new MusicToGameEventsMapperElectric2d(musicEvents);
        }

        protected override void Activate(GameEvent gameEvent)
        {
            base.Activate(gameEvent);
            if (gameEvent is BurstModeFlag)
            {
                GameConfig.CurrentGPMode = GPModeElectric2D.Burst;
                _burstEndTime = Time.time + GameConfig.TIME_BURST_MODE;
            }
        }

        protected override void Update()
        {
            // Stops with the level, at EndGame.
            if (!GameConfig.DoUpdate)
                return;
            base.Update();
            if (GameConfig.CurrentGPMode == GPModeElectric2D.Burst && Time.time >= _burstEndTime)
                GameConfig.CurrentGPMode = GPModeElectric2D.Normal;

            // A target scores once: a turn on it moves on to the next one.
            if (userScore > _userScoreCounted)
            {
                _userScoreCounted = userScore;
                nextGameEvent++;
            }
            while (nextGameEvent < gameEvents.Count && (!(gameEvents[nextGameEvent] is PlayerRotation) || IsPassed(gameEvents[nextGameEvent])))
                nextGameEvent++;

            float lead = GameConfig.PLAYER_MOVE_SPEED_ELECTRIC_2D * GameConfig.PATH_GEN_AGENT_LOOKAHEAD;
            float distanceToAgent = Vector3.Distance(GameConfig.PlayerReal.transform.position, GameConfig.PlayerPathGenAgent.transform.position);
            GameConfig.TrackerArrow.SetActive(distanceToAgent > lead + GameConfig.MIN_DISTANCE_FOR_POINT);

            // The song played to its end.
            if (audio.enabled && !audio.isPlaying && !GameConfig.IsPaused)
            {
                SetIsCompleteRun(true);
                EndGame();
            }
        }

        /// <summary>
        /// The point the player must turn at next: the next target once the agent has turned there,
        /// else the agent itself.
        /// </summary>
        public Vector3 GetNextTargetPosition()
        {
            if (nextGameEvent < nextEventToActivate && gameEvents[nextGameEvent] is PlayerRotation rotation)
                return rotation.Target;
            return GameConfig.PlayerPathGenAgent.transform.position;
        }

        public void SetIsCompleteRun(bool isCompleteRun)
        {
            _isCompleteRun = isCompleteRun;
        }

        /// <summary>
        /// Runs once: banks the streak, stops the level, shows the end message, keeps the score in
        /// GameConfig.Score and goes to the results scene.
        /// </summary>
        public void EndGame()
        {
            if (_isEnded)
                return;
            _isEnded = true;
            ScoreGUIManagerElectric2D scoreManager = (ScoreGUIManagerElectric2D)GameConfig.ScoreGUIManager;
            scoreManager.ClearAccumulation();
            GameConfig.DoUpdate = false;
            GameConfig.EndOfLevelMsgController.SetActiveSelf(true);
            GameConfig.Score = new Score(scoreManager.GetScore(), userScore, gameEvents.FindAll(ge => ge is PlayerRotation).Count,
                scoreManager.maxAccum, _isCompleteRun);
            GameConfig.TransitionsController.SetTransition("SceneScore", 2f, 1f);
        }

        /// <summary>
        /// The player has gone past the target beyond scoring reach: the song is more than the
        /// lookahead plus the time to cover MIN_DISTANCE_FOR_POINT past the target's time.
        /// </summary>
        private bool IsPassed(GameEvent rotation)
        {
            return audio.isPlaying && audio.time > rotation.MusicEvent.TimeStamp + GameConfig.PATH_GEN_AGENT_LOOKAHEAD
                + GameConfig.MIN_DISTANCE_FOR_POINT / GameConfig.PLAYER_MOVE_SPEED_ELECTRIC_2D;
        }
    }
}
