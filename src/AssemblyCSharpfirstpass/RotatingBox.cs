using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    /// <summary>
    /// A spinning coin, placed as a HeightObs is.
    /// </summary>
    public class RotatingBox : HeightObs
    {
        public RotatingBox(MusicEvent musicEvent)
            : base(musicEvent, "RotatingBox")
        {

        }

        protected override void SetEffects(GameObject go)
        {
            base.SetEffects(go);
            iTween.RotateBy(go, iTween.Hash("y", 1, "looptype", "loop", "time", 1f));
        }
    }
}
