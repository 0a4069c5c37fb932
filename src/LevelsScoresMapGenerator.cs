/*
 * Fills the scores screen at Start with the average of the saved maxLevelsScores. It also fills
 * two text panels with lines for levels 1–10 and 11–20.
 */
using UnityEngine;
using AssemblyCSharpfirstpass;

public class LevelsScoresMapGenerator : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	    UnityEngine.UI.Text textLeft = GameObject.Find("ScoresPanelLeft").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text textRight = GameObject.Find("ScoresPanelRight").GetComponent<UnityEngine.UI.Text>();
        UnityEngine.UI.Text textAvg = GameObject.Find("ScoresPanelAvg").GetComponent<UnityEngine.UI.Text>();

        float avg = LeaderboardController.GetAvg(DataSaver.Load().maxLevelsScores);
        // An average of 100 formats as "100.00"; others get two integer digits, e.g. 7.5 as
        // "07.50".
        string precision = avg == 100 ? "#000.00" : "#00.00";

	    textAvg.text = "Correct Moves Average: " + avg.ToString(precision) + "%";

        float[] scores = DataSaver.Load().maxLevelsScores;

        GenerateArtistUI(scores, 0, 10, textLeft);
        GenerateArtistUI(scores, 10, 10, textRight);

	}

    void GenerateArtistUI(float[] scores, int startIndex, int count, UnityEngine.UI.Text text)
    {
        string finalText = string.Empty;
        for (int i = startIndex; i < startIndex+count; i++)
        {
            finalText += "Level " + (i + 1).ToString("#00") + ": " + scores[i] + "%\n";
        }
        // Drops the trailing newline; scores must have at least startIndex + count entries, and a
        // count of 0 leaves an empty string that Remove rejects.
        text.text = finalText.Remove(finalText.Length - 1);
    }
}
