/*
 * Saves a screenshot named Screenshot.png through Application.CaptureScreenshot when the object is
 * clicked.
 */
using UnityEngine;

public class ScreenShotController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }
    #region OnMouseDown
    public void OnMouseDown()
    {
        Debug.Log("Shot!");
        Application.CaptureScreenshot("Screenshot.png");
    }
    #endregion
}
