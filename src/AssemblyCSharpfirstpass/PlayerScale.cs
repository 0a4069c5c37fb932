using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Scales the player up, by up to double at the highest altitude, and back in 0.4 s.
    /// </summary>
    public class PlayerScale : GameEvent
    {
        private float timeScale = 0.2f;

        public PlayerScale(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        public override void ActivateSelf()
        {
            GameObject player = GameConfig.PlayerReal;
            Vector3 scale = player.transform.localScale;
            float grow = 1 + MathHelperEngine.Normalize(this.MusicEvent.Altitude, GameConfig.MIN_ALT, GameConfig.MAX_ALT);
            iTween.ScaleTo(player, iTween.Hash("scale", scale * grow, "time", timeScale));
            iTween.ScaleTo(player, iTween.Hash("scale", scale, "delay", timeScale, "time", timeScale));
        }
    }
}
