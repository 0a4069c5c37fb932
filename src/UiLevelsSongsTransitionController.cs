/*
 * A song button that starts a level only when allowed. Paid-only levels show the shared paid-only
 * message instead. Other levels start only if their idRelease is at most the saved
 * levelReachedIdRelease: with 5 reached, level 3 opens and level 6 does not. Before the
 * transition, the chosen level is stored in GameConfig.CurrentLevelXml.
 */
using UnityEngine;

public class UiLevelsSongsTransitionController : UiTransitionController
{
    public override void OnMouseDown()
    {
        SongUIManager songScript = this.gameObject.GetComponent<SongUIManager>();

        var save = DataSaver.Load();

        int levelReachedIdRelease = save.levelReachedIdRelease;
        if (songScript.levelXml.isPaidOnly)
        {
            GameConfig.PaidOnlyMsg.SetActive(true);
        }
        else
        {
            if (songScript.levelXml.idRelease <= levelReachedIdRelease)
            {
                GameConfig.CurrentLevelXml = songScript.levelXml;

                base.OnMouseDown();
            }
        }
    }
}
