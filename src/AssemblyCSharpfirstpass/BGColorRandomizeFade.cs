/*
 * Uses the same palette stepping and application as BGColorRandomize. In addition, a non-empty
 * Params makes it read the "value" entry into duration, and the cast requires that entry to hold a
 * float.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

namespace AssemblyCSharpfirstpass
{
    public class BGColorRandomizeFade : BGColorRandomize
    {
        float duration = 0.4f;

        public BGColorRandomizeFade(MusicEvent musicEvent)
            : base(musicEvent)
        {

        }

        protected override void RandomizeColors() {
            if (this.MusicEvent.Params.Count > 0)
            {
                duration = (float)this.MusicEvent.Params["value"];
            }
            indexDistinctColorsList++;
            indexDistinctColorsList = indexDistinctColorsList % distinctColorsList.Count;
            selectedColors = distinctColorsList[indexDistinctColorsList];
            indexDistinctColorsList++;
            SetColors(selectedColors);
        }
    }
}
