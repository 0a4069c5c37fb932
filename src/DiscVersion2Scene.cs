/*
 * Cycles the attached Text through four messages with pauses of 2, 6, 4 and 6 seconds. It then
 * starts a fresh copy of itself, so the 18-second loop repeats while the object runs coroutines.
 */
using AssemblyCSharpfirstpass;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DiscVersion2Scene : MonoBehaviour
{
    private Text textControl;

    void Start()
	{
		textControl = gameObject.GetComponent<Text>();
        StartCoroutine(ChangeString());
	}

    IEnumerator ChangeString()
    {
        textControl.text = "Version 2.0";

        yield return new WaitForSeconds(2f);

        textControl.text = "All 20 levels are now available for free\nfor you true fans of SyncSeven!";

        yield return new WaitForSeconds(6f);

        textControl.text = "This game is all about enchanting\nyour visual perception and musical taste";

        yield return new WaitForSeconds(4f);

        textControl.text = "By signing in, you post your score\nto leaderboard and unlock achievements";

        yield return new WaitForSeconds(6f);

        StartCoroutine(ChangeString());
    }
}
