/*
 * Builds the artists screen when the scene starts. It reads every level and groups them into pages
 * of four by release id. For each page it instantiates a container prefab, each one 100 units
 * further along x than the last. Containers are added to GameConfig.ArtistsSceneContainer in page
 * order, so a list index equals a page index, and only the first container is left active. Each
 * level in a page becomes an entry prefab under a fixed child of its container, and the entries
 * are stacked downward.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharpfirstpass;
using System.Collections.Generic;

public class ArtistsMapGeneratorSprites : MonoBehaviour
{
    private UnityEngine.Object _artistUIPrefab;
    private UnityEngine.Object _artistsContainer;

    void Start()
    {
        // The shared page list and current page index are reset before they are filled, so the
        // page controls that read them see only this scene's pages.
        GameConfig.ArtistsSceneContainer = new List<GameObject>();
        GameConfig.ArtistsSceneCameraCurrent = 0;

        _artistsContainer = Resources.Load("ArtistsUIController");
        _artistUIPrefab = Resources.Load("ArtistUI");

        var levels = LevelXmlParserElectric2D.GetAllLevelsProperties();
        Debug.Log("levelsCount=" + levels.Count);

        float xCurIncrement = 0;
        bool first = true;
        float xStepLevelsContainer = 100;
        int firstLevelPortionCounter = 1;
        int portionSizeLevelsContainer = 4;

        // Pages cover release ids 1-4, 5-8 and so on; with 9 levels the loop runs for starts 1, 5
        // and 9.
        while (firstLevelPortionCounter <= levels.Count)
        {
            Debug.Log("portionCounter=" + firstLevelPortionCounter);
            Vector3 position = new Vector3(xCurIncrement, 0, 0);
            GameObject wrapperLevelsContainer = Instantiate(_artistsContainer, position, Quaternion.identity) as GameObject;
            // Each container starts inactive; only the first page is switched on below, and the
            // page controls toggle the others.
            wrapperLevelsContainer.SetActive(false);

            GameConfig.ArtistsSceneContainer.Add(wrapperLevelsContainer);

            // Entries go under the second child of the container's first child, so the container
            // prefab must have that shape or GetChild throws.
            Transform parent = wrapperLevelsContainer.transform.GetChild(0).transform.GetChild(1);

            List<LevelXml> portion = GetPortion(levels, firstLevelPortionCounter, portionSizeLevelsContainer);
            Debug.Log("portion=" + portion.Count);
            GenerateArtistUI(portion, parent);

            if (first)
            {
                first = false;
                wrapperLevelsContainer.SetActive(true);
            }

            firstLevelPortionCounter += portionSizeLevelsContainer;
            xCurIncrement += xStepLevelsContainer;
        }
    }

    private List<LevelXml> GetPortion(List<LevelXml> levels, int portionCounter, int portionSize)
    {
        // Keeps levels whose idRelease lies in [portionCounter, portionCounter + portionSize), so
        // 1 and 4 select ids 1 to 4. The source list's order is kept, and a gap in the ids just
        // gives a shorter page.
        return levels.FindAll(obj => obj.idRelease >= portionCounter && obj.idRelease < portionCounter + portionSize);
    }

    private void GenerateArtistUI(List<LevelXml> levels, Transform parent)
    {
        float timeDelay = 0.2f;
        Vector3 newPosition = Vector3.zero;

        float yStep = -19f;

        // The first entry sits at y = -10, and each later one sits 19 lower, giving -10, -29, -48
        // and -67 for a page of four.
        float yBottomPosition = newPosition.y - 10;     

        foreach (LevelXml level in levels)
        {
            newPosition = new Vector3(0, yBottomPosition, 0);
            InstantiateArtistUIAtPosition(level, newPosition, timeDelay, parent);
            yBottomPosition += yStep;
        }
    }
 
    public virtual GameObject InstantiateArtistUIAtPosition(LevelXml levelXml, Vector3 pos, float delay, Transform parent)
    {
        GameObject objectLoadedPrefab = Instantiate(_artistUIPrefab) as GameObject;
        // The label is the song name, a space and dot, then the release id, so release 3 ends in "
        // .3".
        objectLoadedPrefab.GetComponentInChildren<UnityEngine.UI.Text>().text = levelXml.songNameUI +" ."+levelXml.idRelease;

        objectLoadedPrefab.transform.parent = parent;
        // Local scale is set back to one after parenting, so the entry keeps its prefab size
        // inside the container.
        objectLoadedPrefab.GetComponent<RectTransform>().localScale = Vector3.one;
        objectLoadedPrefab.GetComponent<RectTransform>().localPosition = pos;

        return objectLoadedPrefab;
    }

    IEnumerator AnimateXProperty(GameObject newObj, float xTarget, float  delay)
    {
        yield return new WaitForSeconds(delay);

        
        iTween.MoveTo(newObj, iTween.Hash("x", xTarget, "time",0.5f));
    }

}
