/*
 * Spawns the BoxStar prefab one PLAYER_SPEED_X.x ahead of the player, at a height taken from the
 * music event's altitude. It then spins the box, pulses its scale and destroys it after five
 * seconds.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BoxStar : GameEvent
    {
        private GameObject gameGeometry;

        public BoxStar(MusicEvent musicEvent)
            : base(musicEvent)
        {
            gameGeometry = Resources.Load("BoxStar") as GameObject;
        }

        public override void ActivateSelf()
        {
            Vector3 posShowBox = GameConfig.PlayerReal.transform.position;
            Vector3 posFinalBox = posShowBox;

            // Maps the normalized altitude onto [box height, GLOBAL_MAX_POS_Y]: with
            // GLOBAL_MAX_POS_Y 10, y scale 2 and a normalized 0.5, y = (10 - 2) * 0.5 + 2 = 6.
            posFinalBox.y = (GameConfig.GLOBAL_MAX_POS_Y - gameGeometry.transform.localScale.y) *
                            MathHelperEngine.Normalize(this.MusicEvent.Altitude, GameConfig.MIN_ALT, GameConfig.MAX_ALT) +
                            gameGeometry.transform.localScale.y;

            posFinalBox.x += PlayerManagerPlat2d.PLAYER_SPEED_X.x;

            // Physics Star
            GameObject go = Instantiate(gameGeometry, posFinalBox, Quaternion.identity) as GameObject;
            SetEffects(go);
        }

        void SetEffects(GameObject go)
        {
            // This five-second Destroy is what ends the looping tweens started below; nothing here
            // stops them otherwise.
            Destroy(go, 5f);

            // rotation on z axis
            iTween.RotateBy(go, iTween.Hash("z", 1, "looptype", "loop", "time", 0.5f));

            // looping scale
            iTween.ScaleTo(go, iTween.Hash(
                "scale", new Vector3(1.2f, 1.2f, 1.0f),
                "easetype", iTween.EaseType.easeInBounce,
                "looptype", "loop",
                "time", 0.5f));
        }
    }
}
