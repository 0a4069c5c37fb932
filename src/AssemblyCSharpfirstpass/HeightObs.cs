using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// Spawns the prefab of its name ahead of the player, as BoxStar does, at a height set by the
    /// event's altitude within the ground band, and removes it after 5 s.
    /// </summary>
    public class HeightObs : GameEvent
    {
        protected GameObject gameGeometry;

        public HeightObs(MusicEvent musicEvent)
            : this(musicEvent, "HeightObs")
        {

        }

        protected HeightObs(MusicEvent musicEvent, string prefabName)
            : base(musicEvent)
        {
            gameGeometry = Resources.Load(prefabName) as GameObject;
        }

        public override void ActivateSelf()
        {
            Vector3 posFinal = GameConfig.PlayerReal.transform.position;
            posFinal.x += PlayerManagerPlat2d.PLAYER_SPEED_X.x;
            posFinal.y = GetHeight();

            GameObject go = Instantiate(gameGeometry, posFinal, Quaternion.identity) as GameObject;
            SetEffects(go);
        }

        /// <summary>
        /// The lowest altitude sits on the ground band's bottom and the highest under its top, each
        /// the prefab's height inside, where the player can reach it.
        /// </summary>
        protected virtual float GetHeight()
        {
            float margin = gameGeometry.transform.localScale.y;
            return Mathf.Lerp(GameConfig.GLOBAL_MIN_POS_Y + margin, GameConfig.GLOBAL_MAX_POS_Y - margin,
                MathHelperEngine.Normalize(this.MusicEvent.Altitude, GameConfig.MIN_ALT, GameConfig.MAX_ALT));
        }

        protected virtual void SetEffects(GameObject go)
        {
            Destroy(go, 5f);
        }
    }
}
