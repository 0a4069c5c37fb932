/*
 * Moves the intro camera between stations spaced 50 units apart along x from its start position.
 * The station comes from the shared GameConfig.CameraCurrentStation. In each LateUpdate it starts
 * a move when x is off target, and it shows the intro canvas at station 0 or the menu canvas at
 * station 1. SetCameraOnMenu steps the station forward and clamps it at MAX_STATIONS - 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CameraIntroController : MonoBehaviour
{
    private Vector3 POSITION_ORIGIN;
    private GameObject canvasIntro;
    private GameObject canvasMenu;

    private Animator anim;

    private float CAMERA_STEP_SIZE = 50;
    private int MAX_STATIONS = 2;

    private int _station;
    private Text _text;

    void Start()
    {
        // Station offsets are measured from this start position, so station 0 brings the camera
        // back here.
        POSITION_ORIGIN = transform.position;
        canvasIntro = GameObject.Find("CanvasIntro");
        canvasMenu = GameObject.Find("CanvasMenu");
    }
    void LateUpdate()
    {
        SetMovement();
        SetTextGui();
    }

    /// <summary>
    /// Shows each message for four seconds, then starts a new copy of itself to repeat the cycle.
    /// </summary>
    IEnumerator SetText()
    {
        _text.text = "This game is all about enchanting" +
            "\nyour visual perception and musical taste";

        yield return new WaitForSeconds(4.0f);

        _text.text = "By signing in, you post your score" +
            "\nto leaderboard and unlock achievements";

        yield return new WaitForSeconds(4.0f);

        StartCoroutine(SetText());
    }

    public void SetMovement()
    {
        // The float comparison is exact, so while a move is under way x differs from the target
        // and MoveTo is issued again each frame until the camera arrives.
        if (gameObject.transform.position.x != POSITION_ORIGIN.x + (GameConfig.CameraCurrentStation * CAMERA_STEP_SIZE))
        {
            MoveOnX(GameConfig.CameraCurrentStation * CAMERA_STEP_SIZE);
        }
    }
    private void SetTextGui()
    {
        _station = GameConfig.CameraCurrentStation;
        if (_station == 0)
        {
            canvasIntro.SetActive(true);
            canvasMenu.SetActive(false);
        }
        else if (_station == 1)
        {
            canvasIntro.SetActive(false);
            canvasMenu.SetActive(true);
            // The sign-in button is looked up by name on every frame at station 1, so an object
            // with that name must exist in the scene.
            GameObject.Find("MainMenuSignIn").GetComponent<SignInButtonControllerMainMenu>().CheckActive();
        }
        else
        {
            _text.text = string.Empty;
        }
    }
    public void SetCameraOnMenu()
    {
        Direction dir = Direction.Left;
        if (dir == Direction.Left)
        {
            // Advances one station. With MAX_STATIONS at 2, stepping from 1 gives 2, which is
            // clamped back to 1 without a move.
            GameConfig.CameraCurrentStation++;
            if (GameConfig.CameraCurrentStation < MAX_STATIONS)
            {
                MoveOnX(GameConfig.CameraCurrentStation * CAMERA_STEP_SIZE);
            }
            else
            {
                GameConfig.CameraCurrentStation = MAX_STATIONS - 1;
            }
        }
        else if (dir == Direction.Right)
        {
            GameConfig.CameraCurrentStation--;
            if (GameConfig.CameraCurrentStation >= 0)
            {
                MoveOnX((GameConfig.CameraCurrentStation + 1) * CAMERA_STEP_SIZE - CAMERA_STEP_SIZE);
            }
            else
            {
                GameConfig.CameraCurrentStation = 0;
            }
        }

        dir = Direction.None;
    }

    public void MoveOnX(float stepSize)
    {
        Vector3 newvect = POSITION_ORIGIN;
        newvect.x += stepSize;
        // Tweens to the origin plus stepSize on x over one second, while y and z stay at their
        // origin values.
        iTween.MoveTo(gameObject, iTween.Hash("position", newvect, "time", 1));
    }
}
