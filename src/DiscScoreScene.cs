/*
 * Cycles a UI Text forever between an ad offer and the level unlock cutoff, showing each for three
 * seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DiscScoreScene : MonoBehaviour {

    private Text textControl;
    // Use this for initialization
    void Start () {
        textControl=gameObject.GetComponent<Text>();

        StartCoroutine(ChangeString());
	}

    private IEnumerator ChangeString(){
        string txtAds="Complete a Video Ad and get \na 2% increase to your Correct Moves %!";
        string txtLevelScore="To unlock the next level, you must score above "+ScoreSetter.MATCHED_MAPPING_CUTOFF+"%\nCorrect moves up your score and improve your %.";

        textControl.text=txtAds;
        yield return new WaitForSeconds(3);
        textControl.text=txtLevelScore;
        yield return new WaitForSeconds(3);

        // Repeats by starting a fresh coroutine instead of looping.
        StartCoroutine(ChangeString());
    }	
}
