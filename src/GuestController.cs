using UnityEngine;
using AssemblyCSharpfirstpass;

public class GuestController : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{

    }

    /// <summary>
    /// Guests get the same save setup as sign-in, then go to the menu without authenticating.
    /// </summary>
    public void MouseDown()
    {
        FileSaverLogicController.DoLogic();
        Debug.Log("Guest MouseDown");
        //After this a scene change will happen automatically.
        GameObject.Find("CameraController").GetComponent<CameraIntroController>().SetCameraOnMenu();
    }
}
