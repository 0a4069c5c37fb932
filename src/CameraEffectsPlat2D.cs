/*
 * Provides a single camera shake: a 0.8 unit vertical punch over 0.5 s through iTween.
 */
using UnityEngine;

public class CameraEffectsPlat2D : MonoBehaviour
{
    public bool IsIncrement = true;

    // Use this for initialization
    private void Start()
    {
    }

    public void ShakeCamera()
    {
        Debug.Log("Camera is shaked.");
        iTween.PunchPosition(gameObject, iTween.Hash("amount", new Vector3(0, .8f, 0), "time", .5f));
    }
}
