using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// A box that drops from the top of the ground band to its altitude's height.
    /// </summary>
    public class DropDownBox : HeightObs
    {
        public DropDownBox(MusicEvent musicEvent)
            : base(musicEvent, "DropDownBox")
        {

        }

        protected override void SetEffects(GameObject go)
        {
            base.SetEffects(go);
            float height = go.transform.position.y;
            go.transform.position = new Vector3(go.transform.position.x, GameConfig.GLOBAL_MAX_POS_Y, go.transform.position.z);
            iTween.MoveTo(go, iTween.Hash("y", height, "time", 0.5f));
        }
    }
}
