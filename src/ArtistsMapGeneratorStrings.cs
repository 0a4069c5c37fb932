/*
 * Builds an artists screen with one level per page: page n holds the level whose idRelease is n.
 * Each page container is placed 100 units further along x than the previous one. Pages are added
 * to GameConfig.ArtistsSceneContainer in order, and only the first page is shown. Each page gets
 * one entry prefab whose text lists the level number, artist, song and link.
 */
using UnityEngine;
using System.Collections;
using System;
using AssemblyCSharpfirstpass;
using System.Collections.Generic;
public class ArtistsMapGeneratorStrings : MonoBehaviour
{
    private UnityEngine.Object _artistUIPrefab;
    private UnityEngine.Object _artistsContainer;

    void Start()
    {
        // The shared page list and page index are reset, so page navigation indexes only the
        // containers built here.
        GameConfig.ArtistsSceneContainer = new List<GameObject>();
        GameConfig.ArtistsSceneCameraCurrent = 0;

        _artistsContainer = Resources.Load("ArtistsUIController");
        _artistUIPrefab = Resources.Load("ArtistUIString");

        var levels = LevelXmlParserElectric2D.GetAllLevelsProperties();
        Debug.Log("levelsCount=" + levels.Count);

        float xCurIncrement = 0;
        bool first = true;
        float xStepLevelsContainer = 100;
        int firstLevelPortionCounter = 1;
        // A page size of one makes each loop pass cover exactly one release id, counting from 1 up
        // to levels.Count.
        int portionSizeLevelsContainer = 1;

        while (firstLevelPortionCounter <=( levels.Count))
        {
            Debug.Log("portionCounter=" + firstLevelPortionCounter);
            Vector3 position = new Vector3(xCurIncrement, 0, 0);
            GameObject wrapperLevelsContainer = Instantiate(_artistsContainer, position, Quaternion.identity) as GameObject;
            wrapperLevelsContainer.SetActive(false);

            GameConfig.ArtistsSceneContainer.Add ( wrapperLevelsContainer);

            Transform parent = wrapperLevelsContainer.transform.GetChild(0).transform.GetChild(1);

            if (first)
            {
                first = false;
                wrapperLevelsContainer.SetActive(true);
            }
             
            List<LevelXml> portion = GetPortion(levels, firstLevelPortionCounter, portionSizeLevelsContainer);
            Debug.Log ("portion=" + portion.Count);
            // Only the first match is used, and the match list must not be empty. Every id from 1
            // to levels.Count needs a level, or indexing portion[0] throws.
            GenerateArtistUI(portion[0], parent);

            firstLevelPortionCounter += portionSizeLevelsContainer;
            xCurIncrement += xStepLevelsContainer;
        }

    }

    private List<LevelXml> GetPortion(List<LevelXml> levels, int portionCounter, int portionSize)
    {
        // The range is half-open, [portionCounter, portionCounter + portionSize), so with size 1
        // only idRelease == portionCounter matches.
        return levels.FindAll(obj => obj.idRelease >= portionCounter && obj.idRelease < portionCounter + portionSize);
    }

    private void GenerateArtistUI(LevelXml level, Transform parent)
    {
        float timeDelay = 0.2f;
        Vector3 newPosition = Vector3.zero;

        float yStep = -10f;
        newPosition = Vector3.zero;
        float yBottomPosition = 0;

        {
            newPosition = new Vector3(0, yBottomPosition, 0);

            string artistSongInfo = string.Empty;

            // Builds a three-line block from artist, songNameSC and linkSC, each line with its own
            // label.
            artistSongInfo += "Artist: " + level.artist +
                              "\nSong: " + level.songNameSC +
                              "\nLink: " + level.linkSC + string.Empty;

            // The heading is "Level " plus the release id, for example "Level 3", and it sits on
            // the line above the block at y = 0.
            InstantiateArtistUIAtPosition("Level " + level.idRelease, artistSongInfo, newPosition, timeDelay, parent);
            yBottomPosition += yStep;
        }
    }

    public virtual GameObject InstantiateArtistUIAtPosition(string textLevel, string textArtist, Vector3 pos, float delay, Transform parent)
    {
        GameObject objectLoadedPrefab = Instantiate(_artistUIPrefab) as GameObject;

        // Text, scale and position are applied to the prefab's second child; the root is used only
        // for parenting.
        GameObject artistComponent = objectLoadedPrefab.transform.GetChild(1).gameObject;


        artistComponent.GetComponentInChildren<UnityEngine.UI.Text>().text =
            textLevel + "\n" + textArtist;

        // Shrinks the text child to 70% in x and y, while z stays at 1.
        artistComponent.GetComponent<RectTransform>().localScale = new Vector3(.7f, .7f, 1f);        


        artistComponent.GetComponent<RectTransform>().localPosition = pos;

        // SetParent keeps the world transform by default, so the root's local scale is set back to
        // one afterwards.
        objectLoadedPrefab.transform.SetParent(parent);
        objectLoadedPrefab.transform.localScale = new Vector3(1, 1, 1);

        return objectLoadedPrefab;
    }

    IEnumerator AnimateXProperty(GameObject newObj, float xTarget, float delay)
    {
        yield return new WaitForSeconds(delay);


        iTween.MoveTo(newObj, iTween.Hash("x", xTarget, "time", 0.5f));
    }

}
