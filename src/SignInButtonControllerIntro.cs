/*
 * Signs the player in to Play Games from the intro scene, then moves the intro camera to the menu.
 * DoSignIn prepares save data, activates the platform and starts authentication. The callback
 * records the result in GameConfig and, on success, reposts the saved achievement tier and the
 * leaderboard average.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using AssemblyCSharpfirstpass;

public class SignInButtonControllerIntro : MonoBehaviour
{
    protected Text _textController;

    protected string _textDisplay = string.Empty;

    // Use this for initialization
    public void Start()
    {
        // The label is the first child's Text; subclasses rely on it being set before sign-in.
        _textController = gameObject.transform.GetChild(0).GetComponent<Text>();
    }

    public void OnClick()
    {
        DoSignIn();
    }

    public void DoSignIn()
    {
        Debug.Log("Signing in.");
        //If already signed in, return so no double signins happen.
        if (GameConfig.IsAlreadySignedIn)
            return;
        _textController.text = "Sign in";

        // Makes sure a save file exists before the success callback loads aTypeSoFar from it.
        FileSaverLogicController.DoLogic();

        // Makes Play Games the Social platform, so Social.localUser uses it.
        GooglePlayGames.PlayGamesPlatform.Activate();

        Social.localUser.Authenticate(LoginAuthentication);
    }

    public virtual void LoginAuthentication(bool success)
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
        }
        else
        {
            Debug.Log("Log in not successful.\t");
            GameConfig.IsAlreadySignedIn = false;
            _textDisplay = "Failure";
        }

        // Runs on success and failure alike, so the menu appears either way.
        GameObject.Find("CameraController").GetComponent<CameraIntroController>().SetCameraOnMenu();
    }
}
