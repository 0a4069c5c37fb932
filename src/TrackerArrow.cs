/*
 * Shows an on-screen arrow pointing toward the path-generating agent while the player is out of
 * sync, and ties that arrow to the termination countdown. SetActive reacts only to changes:
 * turning on shows the sprite and starts TerminationManager's monitor, and turning off hides it
 * and stops the monitor. Update, only while the arrow is visible, turns it toward the agent's
 * screen position.
 */
using UnityEngine;

public class TrackerArrow : MonoBehaviour
{
    public Camera cam;

    private Vector3 targetPos;

    private Vector3 screenMiddle;

    private bool _isAlreadyActive = false;

    private bool _canUpdate;

    private SpriteRenderer _spriteRenderer;



    // Use this for initialization
    private void Start()
    {
        GameConfig.TrackerArrow = this;
        _spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        SetCanUpdate(false);
        // Requires TerminationManager to have registered in GameConfig already; stopping it here
        // hides its countdown text.
        GameConfig.TerminationManager.StopTermination();
    }

    public void SetActive(bool isActiveNew)
    {
        // A call that repeats the current state does nothing, so the countdown is not restarted
        // every frame.
        if (!isActiveNew)
        {
            if (_isAlreadyActive)
            {
                _isAlreadyActive = false;
                GameConfig.TerminationManager.StopTermination();
                SetCanUpdate(isActiveNew);
            }
        }
        else
        {
            if (!_isAlreadyActive)
            {
                _isAlreadyActive = true;
                GameConfig.TerminationManager.StartTerminationMonitor();
                SetCanUpdate(isActiveNew);
            }
        }
    }

    private void SetCanUpdate(bool isActiveNew)
    {
        _canUpdate = isActiveNew;
        _spriteRenderer.enabled = isActiveNew;
    }

    // Update is called once per frame
    private void Update()
    {
        if (!_canUpdate)
            return;
        targetPos = GameConfig.PlayerPathGenAgent.transform.position;
        // A target exactly at the world origin is skipped, and the arrow keeps its last rotation.
        if (targetPos != Vector3.zero)
        {
            Vector3 tPosXY = cam.WorldToScreenPoint(targetPos);
            Vector3 middle = new Vector3(Screen.width/2f,Screen.height/2f,0);
            // Angle of the target from the screen centre in degrees, with the y axis flipped and
            // offset by 90; the next lines wrap it into 0..360.
            float angle = Mathf.Atan2(tPosXY.x - middle.x, Screen.height - tPosXY.y - middle.y)*Mathf.Rad2Deg + 90;

            if (angle < 0)
                angle += 360.0f;
            Vector3 vecRelative = targetPos - cam.transform.position;
            Vector3 camForward = cam.transform.forward;
            float vecCamAngle = Vector3.Angle(vecRelative, camForward);
            // An angle over 90 degrees from the camera's forward means the target is behind the
            // camera, so the angle is negated and a different euler layout is used.
            if (vecCamAngle > 90) //gotta change sides
            {
                transform.localRotation = Quaternion.Euler(-angle, 90, 270);
            }
            else
            {
                transform.localRotation = Quaternion.Euler(angle, 270, 90);
            }
            // An extra 90 degree turn about x, applied after either rotation.
            transform.Rotate(new Vector3(1, 0, 0), 90f);
        }
    }
}
