/*
 * Drives a Next or Previous page control, deciding which one from its second child's label text. A
 * click moves GameConfig.ArtistsSceneCameraCurrent by one and shows only the container at that
 * index in GameConfig.ArtistsSceneContainer. At Start the control hides itself if it is Next on
 * page index 19 or Previous on page 0.
 */
using UnityEngine;

public class UiArtistsContainerController : MonoBehaviour
{
    private const float TIME_FADE = 0.4f;
    private bool isNext;

    void Start()
    {
        isNext = IsNext();
        iTween.CameraFadeAdd();

        if (isNext && GameConfig.ArtistsSceneCameraCurrent == 19)
        {
            this.gameObject.SetActive(false);
        }
        if (!isNext && GameConfig.ArtistsSceneCameraCurrent == 0)
        {
            this.gameObject.SetActive(false);
        }
    }

    private bool IsNext()
    {
        // The match is a case-insensitive substring test, so a label such as "NEXT >" counts as
        // Next.
        return gameObject.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text.ToLower().Contains("Next".ToLower());
    }
    private bool IsPrevious()
    {
        return gameObject.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Text>().text.ToLower().Contains("Previous".ToLower());
    }

    public void OnMouseDown()
    {
        if (isNext)
        {
            GameConfig.ArtistsSceneCameraCurrent++;
        }
        else
        {
            GameConfig.ArtistsSceneCameraCurrent--;
        }

        ActivateLevelsSceneCamera(GameConfig.ArtistsSceneCameraCurrent);
    }

    private void ActivateLevelsSceneCamera(int indexToActivate)
    {
        // Every page is deactivated first, so exactly one page is visible afterwards.
        GameConfig.ArtistsSceneContainer.ForEach(c => c.SetActive(false));
        GameConfig.ArtistsSceneContainer[indexToActivate].SetActive(true);
    }
}
