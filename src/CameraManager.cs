using UnityEngine;

public class CameraManager : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {
        // Rotates to z 350 in one second with bounce easing, looping forever.
        iTween.RotateTo(gameObject, iTween.Hash("z", 350, "easetype",
            iTween.EaseType.easeInBounce, "looptype", "loop", "time", 1));
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
