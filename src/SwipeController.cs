/*
 * Turns a mouse press and release into a swipe direction held in DirOfSwipe. The value is None on
 * every frame except the one on which the button is released. Start registers the component in
 * GameConfig.SwipeController so other code can read it.
 */
using UnityEngine;

public class SwipeController : MonoBehaviour
{
    private Vector3 _posMouseDown;
    public Direction DirOfSwipe;
    private bool _isClicked;

    void Start()
    {
        GameConfig.SwipeController = this;
        DirOfSwipe = Direction.None;
    }


    void Update()
    {
        UpdateMouseInput();
    }

    private void UpdateMouseInput()
    {
        // Cleared at the start of each frame, so a swipe is reported for a single frame only.
        DirOfSwipe = Direction.None;

        // _isClicked pairs each press with exactly one release, so a release without a prior press
        // is ignored.
        if (Input.GetMouseButtonDown(0) && !_isClicked)
        {
            _isClicked = true;
            OnMouseDown();
        }
        if (Input.GetMouseButtonUp(0) && _isClicked)
        {
            _isClicked = false;
            OnMouseUp();
        }
    }

    public void OnMouseDown()
    {
        _posMouseDown = Input.mousePosition;
    }

    public void OnMouseUp()
    {
        MouseUp(ref _posMouseDown, ref DirOfSwipe, 10);
    }



    /// <summary>
    /// A release within threshold pixels of the press gives None. Otherwise the normalized drag is
    /// tested against up, then right, using a cosine of 0.5. A drag of (10, 20) has an up-dot of
    /// about 0.89, so it is Up. A drag of (-20, 5) fails both tests and becomes Left.
    /// </summary>
    public static void MouseUp(ref Vector3 mouseDown, ref Direction dirOfSwipe, float threshold)
    {
        Vector3 direction = Input.mousePosition - mouseDown;
        direction.Normalize();

        float dotProduct = Vector3.Dot(direction, Vector3.up);

        if (Vector3.Distance(mouseDown, Input.mousePosition) < threshold)
        {
            dirOfSwipe = Direction.None;
            return;
        }

        if (dotProduct >= 0.5)
        {
            dirOfSwipe = Direction.Up;
            return;
        }

        if (dotProduct <= -0.5)
        {
            dirOfSwipe = Direction.Down;
            return;
        }

        dotProduct = Vector3.Dot(direction, Vector3.right);

        if (dotProduct >= 0.5)
        {
            dirOfSwipe = Direction.Right;
            return;
        }

        dirOfSwipe = Direction.Left;
    }
}
