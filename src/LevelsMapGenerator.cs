/*
 * Builds the level-select screen once at Start. For Happy, Calm and Crazy in turn, it instantiates
 * a LevelsUIController container 100 units further along x, records it in
 * GameConfig.ArtistsSceneContainer and writes the emotion name into its title. It then stacks one
 * SongUI item per level of that emotion, sorted by idRelease. Only the first container is left
 * active. Items whose idRelease is past the saved levelReachedIdRelease are drawn gray and black.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using Random = UnityEngine.Random;

public class LevelsMapGenerator : MonoBehaviour
{
    private Object _songUIPrefab;
    private Object _levelUIContainer;

    private int CURRENT_LEVELS;
    private EmotionType[] _emotionPages;

    // Use this for initialization
    void Start()
    {
        int idReleaseReached = DataSaver.Load().levelReachedIdRelease;

        Debug.Log("idReleaseReached=" + idReleaseReached);
        // Reset on every Start so the list holds only the containers built in this pass.
        GameConfig.ArtistsSceneContainer = new List<GameObject>();
        GameConfig.ArtistsSceneCameraCurrent = 0;

        _levelUIContainer = Resources.Load("LevelsUIController");
        _songUIPrefab = Resources.Load("SongUI");
        _emotionPages = new[] { EmotionType.Happy, EmotionType.Calm, EmotionType.Crazy };

        float xPosCurrent = 0;
        bool isFirst = true;
        float lateralDistanceBetweenEmotionSets = 100.0f;            // distance between containers of each emotion moments
        foreach (var emotion in _emotionPages)
        {   
            Vector3 posLevelUIContainer = new Vector3(xPosCurrent, 0f, 0f);
            GameObject levelUIContainerGameObject = Instantiate(_levelUIContainer, posLevelUIContainer, Quaternion.identity) as GameObject;
            // Every container starts inactive; the isFirst check below activates only the Happy
            // one.
            levelUIContainerGameObject.SetActive(false);
            GameConfig.ArtistsSceneContainer.Add(levelUIContainerGameObject);
            GameConfig.ArtistsSceneCameraCurrent = 0;

            List<LevelXml> levels = LevelXmlParserElectric2D.GetLevelsProperties(emotion);
            levels.Sort(LevelXmlComparer);      // sort by idRelease!

            // Relies on the prefab hierarchy: child 0 holds the title text at its child 1 and the
            // song container at its child 2.
            Transform emotionTitleContainer = levelUIContainerGameObject.transform.GetChild(0).transform.GetChild(1);
            emotionTitleContainer.GetComponent<UnityEngine.UI.Text>().text = EmotionTypeConverter.ConvertToEmotionString(emotion);

            Transform container = levelUIContainerGameObject.transform.GetChild(0).transform.GetChild(2);
            GenerateEmotionSongsUI(emotion, levels, container, idReleaseReached);
            xPosCurrent += lateralDistanceBetweenEmotionSets;

            #region Activate Only First GameObject
            if (isFirst)
            {
                isFirst = false;
                levelUIContainerGameObject.SetActive(true);
            }
            #endregion
        }
    }

    /// <summary>
    /// Orders levels by idRelease ascending for List.Sort.
    /// </summary>
    private int LevelXmlComparer(LevelXml x1, LevelXml x2)
    {
        if (x1.idRelease > x2.idRelease)
            return 1;
        if (x1.idRelease < x2.idRelease)
            return -1;
        return 0;

    }

    private void GenerateEmotionSongsUI(EmotionType emotion, List<LevelXml> levels, Transform parent, int idReleaseReached)
    {
        float delay = 0.2f;
        Vector3 pos = Vector3.zero;
        // Items go down from y = -10 in steps of 23 (-10, -33, -56 and so on), all at x = 0 inside
        // the container.
        float yForwardDistance = -23.0f;             // distance between songLevel items
        float yPos = -10.0f;                        // starting Y position
        foreach (var l in levels)
        {
            pos = new Vector3(0f, yPos, 0f);
            InstantiateSongUIAtPosition(l, pos, delay, parent, idReleaseReached);
            yPos += yForwardDistance;
        }
    }

    public virtual GameObject InstantiateSongUIAtPosition(LevelXml levelXml, Vector3 pos, float delay, Transform parent, int idReleaseReached)
    {
        GameObject newObj = Instantiate(_songUIPrefab) as GameObject;
        newObj.GetComponent<SongUIManager>().levelXml = levelXml;               // song properties
        newObj.GetComponentInChildren<UnityEngine.UI.Text>().text = levelXml.songNameUI;

        if(levelXml.idRelease > idReleaseReached)
        {
            newObj.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = Color.gray;       // Emotion signal color tag
            newObj.transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = Color.black;       // Background color
        }

        // Assigning transform.parent keeps the world pose, so scale and local position are reset
        // afterwards to place the item in the container's local space.
        newObj.transform.parent = parent;
        newObj.GetComponent<RectTransform>().localScale = Vector3.one;
        newObj.GetComponent<RectTransform>().localPosition = pos;

        return newObj;
    }

    /// <summary>
    /// Coroutine that waits delay seconds, then tweens the object's x to xTarget over 0.5 s.
    /// </summary>
    IEnumerator AnimateXProperty(GameObject newObj, float xTarget, float delay)
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveTo(newObj, iTween.Hash("x", xTarget, "time", 0.5f));
    }


}
