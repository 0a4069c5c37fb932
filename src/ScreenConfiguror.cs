using UnityEngine;

public class ScreenConfiguror : MonoBehaviour
{
    public float height = 4.0f;
    public float width = 3.0f;

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // set aspect ratio here
        float targetaspect = this.height / this.width;

        // determine the game window's current aspect ratio
        float windowaspect = (float)Screen.width / (float)Screen.height;

        // current viewport height should be scaled by this amount
        float scaleheight = windowaspect / targetaspect;

        // obtain camera component so we can modify its viewport
        Camera camera = GetComponent<Camera>();

        // if scaled height is less than current height, add letterbox
        if (scaleheight < 1.0f)
        {
            Rect rect = camera.rect;

            rect.width = 1.0f;
            rect.height = scaleheight;
            rect.x = 0;
            // Splitting the unused height evenly above and below keeps the picture centred.
            rect.y = (1.0f - scaleheight) / 2.0f;

            camera.rect = rect;
        }
        else // add pillarbox
        {
            // With the default 4 by 3, a 16:9 window gives scaleheight 1.778 / 1.333 ≈ 1.33, so
            // the viewport is 0.75 wide and starts at x = 0.125.
            float scalewidth = 1.0f / scaleheight;

            Rect rect = camera.rect;

            rect.width = scalewidth;
            rect.height = 1.0f;
            rect.x = (1.0f - scalewidth) / 2.0f;
            rect.y = 0;

            camera.rect = rect;
        }
    }

    public void LateUpdate() {
    }
}
