/*
 * Builds the grid level-select screen at Start. It creates the save file if none exists, reads the
 * reached release id and colors the four emotion tags. It then fills the scene's existing
 * LevelsUIController with SongUIGrid items for all levels, sorted by idRelease. Items sit in a
 * centered 7 × 3 grid capped at 20, each labeled with its idRelease and tinted with its emotion
 * color, faded for locked or paid-only levels.
 */
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class LevelsMapGridGenerator : MonoBehaviour {

    private Object _songUIPrefab;
    private GameObject _levelUIContainer;

    private int CURRENT_LEVELS;

    /// <summary>
    /// When true, Start rewrites the save with the initial shipment data even if a save already
    /// exists.
    /// </summary>
    private bool initFileGameShipment = false;

    // Use this for initialization
    void Start ()
    {
        if (!DataSaver.IsAlreadyAFileForSave())
        {
            Debug.Log("initializing save file.");
            DataSaver.SaveDataInitGameShipment();
        }

        if(initFileGameShipment)
            DataSaver.SaveDataInitGameShipment();

        int idReleaseReached = DataSaver.Load().levelReachedIdRelease;
        Debug.Log("idReleaseReached=" + idReleaseReached);

        ColorizeEmotionTags();
        _levelUIContainer = GameObject.Find("LevelsUIController");

        // for grid mode
        _songUIPrefab = Resources.Load("SongUIGrid");

        List<LevelXml> levels = LevelXmlParserElectric2D.GetAllLevelsProperties();
        levels.Sort(LevelXmlParserElectric2D.LevelXmlIdReleaseComparer);      // sort by idRelease!

        // Child 1 of the container's child 0 is where the items are parented.
        Transform container = _levelUIContainer.transform.GetChild(0).transform.GetChild(1);
        GenerateEmotionSongsUI(levels, container, idReleaseReached);
    }

    void ColorizeEmotionTags()
    {
        GameObject.Find("SongsTagHappy").GetComponent<Text>().color  = EmotionTypeConverter.GetTypeColor(EmotionType.Happy);
        GameObject.Find("SongsTagCalm").GetComponent<Text>().color   = EmotionTypeConverter.GetTypeColor(EmotionType.Calm);
        GameObject.Find("SongsTagEpic").GetComponent<Text>().color   = EmotionTypeConverter.GetTypeColor(EmotionType.Epic);
        GameObject.Find("SongsTagCrazy").GetComponent<Text>().color  = EmotionTypeConverter.GetTypeColor(EmotionType.Crazy);
    }

    private void GenerateEmotionSongsUI(List<LevelXml> levels, Transform parent, int idReleaseReached)
    {
        float delay = 0.2f;
        Vector3 pos = Vector3.zero;
        const float NUMBER_OF_COLUMNS = 7f;        
        const float NUMBER_OF_ROWS = 3f;

        const float TOTAL_SONGS_COUNT = 20f;
        int songsCounter = 0;

        const float xDistance = 22f;                // distance between songLevel items
        const float yDistance = 22f;

        // Half the grid's extent: 22 * 7 / 2 = 77 and 22 * 3 / 2 = 33. Columns therefore start at
        // x = -77 and step up to 55, and rows sit at y = 33, 11, -11.
        float myWidth = xDistance * NUMBER_OF_COLUMNS / 2f;
        float myHeight = yDistance * NUMBER_OF_ROWS / 2f;

        float xPos = -myWidth;                       // starting X position
        float yPos = myHeight;
        for (int rows = 0; rows < NUMBER_OF_ROWS; rows++)
        {
            xPos = -myWidth;
            for (int cols = 0; cols < NUMBER_OF_COLUMNS; cols++)
            {
                // Stops after 20 of the 21 slots, leaving the last cell of the third row empty.
                // levels must hold at least 20 entries, or the index throws.
                if(songsCounter == TOTAL_SONGS_COUNT)
                    return;

                pos = new Vector3(xPos, yPos, 0f);
                InstantiateSongUIAtPosition(levels[songsCounter], pos, delay, parent, idReleaseReached);
                songsCounter++;
                xPos += xDistance;
            }
            yPos -= yDistance;
        }
    }

    public virtual GameObject InstantiateSongUIAtPosition(LevelXml levelXml, Vector3 pos, float delay, Transform parent, int idReleaseReached)
    {
        GameObject newObj = Instantiate(_songUIPrefab) as GameObject;
        newObj.GetComponent<SongUIManager>().levelXml = levelXml;               // song properties
        newObj.GetComponentInChildren<UnityEngine.UI.Text>().text = levelXml.idRelease.ToString();

        Color emotionColor = EmotionTypeConverter.GetTypeColor(levelXml.emotion);
        // Paid-only is checked first, so a paid level gets alpha 0.05 even when it is also past
        // the reached release. Unlocked levels keep the emotion color's own alpha.
        if (levelXml.isPaidOnly)
            emotionColor.a = 0.05f;
        else if (levelXml.idRelease > idReleaseReached)
            emotionColor.a = 0.2f;
        newObj.transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = emotionColor;       // Emotion signal color tag

        newObj.transform.parent = parent;
        // localPosition, set last, decides where the item sits. Parent assignment keeps world
        // pose, so scale is reset to 1 here.
        newObj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
        newObj.GetComponent<RectTransform>().localScale = Vector3.one;
        newObj.GetComponent<RectTransform>().localPosition = pos;

        return newObj;
    }

    IEnumerator AnimateXProperty(GameObject newObj, float xTarget, float delay)
    {
        yield return new WaitForSeconds(delay);
        iTween.MoveTo(newObj, iTween.Hash("x", xTarget, "time", 0.5f));
    }


}
