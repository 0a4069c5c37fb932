/*
 * Main-menu version of the sign-in button, reusing the base OnClick and DoSignIn. It hides itself
 * when a user is already authenticated. After a sign-in attempt it shows the outcome on its label,
 * then hides itself half a second after success or restores the plain label two seconds after
 * failure.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SignInButtonControllerMainMenu : SignInButtonControllerIntro
{
    // Use this for initialization
    public new void Start()
    {
        Debug.Log("SignInButtonControllerMainMenu");
        base.Start();
        CheckActive();
    }

    public void CheckActive()
    {
        if (Social.localUser.authenticated)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// Unlike the base callback, this does not move the camera; e.g. a failure shows "Sign in,
    /// Failure" for 2 s.
    /// </summary>
    public override void LoginAuthentication(bool success)
    {
        if (success)
        {
            Debug.Log("Log in successful!");
            GameConfig.IsAlreadySignedIn = true;
            _textDisplay = "Succcess";
            GameConfig.AchievementsController.PostToGooglePlayServices(
                DataSaver.Load().aTypeSoFar
                );
            GameConfig.LeaderBoardController.PostToLeaderboard();
            StartCoroutine(DeActivateSelf());
        }
        else
        {
            Debug.Log("Log in not successful.\t");
            GameConfig.IsAlreadySignedIn = false;
            _textDisplay = "Failure";
            StartCoroutine(OriginateText());
        }
        _textController.text = "Sign in, " + _textDisplay;
    }

    private IEnumerator OriginateText()
    {
        yield return new WaitForSeconds(2f);
        // Fetches the label again rather than using _textController.
        gameObject.transform.GetChild(0).GetComponent<Text>().text = "Sign in";
    }

    private IEnumerator DeActivateSelf()
    {
        yield return new WaitForSeconds(.5f);
        gameObject.SetActive(false);
    }
}
