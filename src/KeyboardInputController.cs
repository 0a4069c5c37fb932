/*
 * Maps a key pressed this frame to a direction: A gives Left, D Right, W Up and S Down. The keys
 * are tested in that order, so only the first pressed one counts, and no key gives None.
 */
using UnityEngine;

public class KeyboardInputController : MonoBehaviour
{
    private Direction GetDirOfSwipeKeyboard()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            return Direction.Left;
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {
            return Direction.Right;
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {
            return Direction.Up;
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {
            return Direction.Down;
        }

        return Direction.None;
    }
}
