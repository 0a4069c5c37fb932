/*
 * Turns the device gyroscope's rotation rate into a direction that other code reads from
 * DirOfSwipeGyro through GameConfig.GyroController. For the first two seconds after Start nothing
 * is sampled and the value stays None. After that, each frame sets the direction from the z rate
 * alone.
 */
using UnityEngine;

public class GyroController : MonoBehaviour
{
    public float GYRO_MAGNITUDE = 20;
   
    private float GYRO_SENS_THRESHOLD = 0.5f;

    private Gyroscope gyro;
    public Direction DirOfSwipeGyro;

    private float x;
    private float y;
    private float z;

    private float timeStartLevel;
    private float TIME_TO_START = 2.0f;

    private float timeMoveStart;
    private float TIME_BETWEEN_MOVEMENT=0.5f;

    public void Start()
    {
        GameConfig.GyroController = this;
        timeStartLevel = Time.time;
        Input.gyro.enabled = true;
        DirOfSwipeGyro = Direction.None;
    }
    public void Update()
    {
        if (Time.time < timeStartLevel + TIME_TO_START)
        {
            return;
        }

        DirOfSwipeGyro = GetDirOfSwipeGyroZ();
    }

    public Direction GetDirOfSwipeGyro()
    {
        // x is shifted by 0.08 before the test, so a raw -0.55 becomes -0.47 and gives no
        // direction, while a raw 0.45 becomes 0.53 and gives Down.
        x = Input.gyro.rotationRateUnbiased.x + 0.08f;
        y = Input.gyro.rotationRateUnbiased.y;

        float xAbs = Mathf.Abs(x);
        float yAbs = Mathf.Abs(y);

        // x wins only when it is above 0.5 and larger than |y|. y only has to pass 0.5, which is
        // why it is checked after x.
        bool isX = (xAbs > GYRO_SENS_THRESHOLD && xAbs > yAbs);
        bool isY = (yAbs > GYRO_SENS_THRESHOLD);

        if (isX)
        {
            if (x < 0)
            {
                return Direction.Up;
            }
            else
            {
                return Direction.Down;
            }
        }
        else if (isY)
        {
            if (y < 0)
            {
                return Direction.Left;
            }
            else
            {
                return Direction.Right;
            }
        }

        return Direction.None;
    }

    public Direction GetDirOfSwipeGyroZ()
    {
        z = Input.gyro.rotationRateUnbiased.z;
        float zAbs = Mathf.Abs(z);
        // A z rate above 0.5 in magnitude gives zRight when negative and zLeft when positive; any
        // smaller rate gives None.
        bool isZ = (zAbs > GYRO_SENS_THRESHOLD);

        if (isZ)
        {
            if (z < 0)
            {
                return Direction.zRight;
            }
            else
            {
                return Direction.zLeft;
            }
        }

        return Direction.None;
    }

}
