/*
 * Drives the main 2D camera's spin and zoom every frame and provides punch-style shakes. Rotation
 * speed ramps between INIT_ROT_SPEED and MAX_ROT_SPEED; ChangeSpeedUpDown steers it, and the
 * rotation setters switch it on or off. Zoom ramps the orthographic size between MIN_SIZE and the
 * camera's starting size, steered by SizeDownUp. Both ramps run in Update only while
 * GameConfig.DoUpdate is true. Each flag pair records the requested direction (…Flag) and whether
 * the ramp is still moving (…ing).
 */
using System.Collections;
using AssemblyCSharpfirstpass;
using UnityEngine;
using UnityEngine.UI;

public class CameraEffectsElectric2D : MonoBehaviour
{
    /// <summary>
    /// Distance range given to MathHelperEngine.Normalize when turning player distance into shake
    /// strength.
    /// </summary>
    private float MIN_DISTANCE_TO_PLAYER = 1f;
    private float MAX_DISTANCE_TO_PLAYER = 10f;

    /// <summary>
    /// Speeds are in degrees per second, because Update multiplies them by Time.deltaTime before
    /// calling Rotate.
    /// </summary>
    private float MAX_ROT_SPEED = 100f;
    private float INIT_ROT_SPEED = 20f;

    private float _angleZ;
    private float _rotSpeed;
    /// <summary>
    /// Ramp rate in degrees per second per second, recomputed as MAX_ROT_SPEED divided by the ramp
    /// time whenever the direction changes.
    /// </summary>
    private float _splitRotSpeed;
    public bool IsClockwiseRotation = true; //If false, counter clockwise.

    /// <summary>
    /// With the defaults, speeding up adds 100/3 ≈ 33.3 deg/s each second, so going from 20 to 100
    /// takes 2.4 s. Slowing down removes 50 deg/s each second, so going from 100 to 20 takes 1.6 s.
    /// </summary>
    private float TIME_TO_ROT_SPEED_UP = 3f;
    private float TIME_TO_ROT_SPEED_DOWN = 2f;

    private bool _isCameraRotation = false;

    private bool _isSpeedUpFlag = false;

    private bool _isSpeedDownFlag = false;

    //If the camera is already being sped up or slowed down.
    //Speeding up process means the speed is constantly increasing until it reaches its max.
    //Speeding down means the speed constantly decerases until it reaches its initial.
    private bool _isSpeedingUp = false;

    private bool _isSpeedingDown = false;

    private Vector3 _vecRotAxis = new Vector3(0, 0, 1);

    /// <summary>
    /// Zoom rate in size units per second: MIN_SIZE divided by TIME_TO_SIZE, which is 8 / 0.5 = 16.
    /// </summary>
    private float _splitSize;
    private float MIN_SIZE = 8;
    private float TIME_TO_SIZE = .5f;

    private bool _isSizeUpFlag = true;

    private bool _isSizeDownFlag = false;

    /// <summary>
    /// Starts true, but _size begins at MAX_SIZE, so the first UpdateSizing clamps it and clears
    /// this flag at once.
    /// </summary>
    private bool _isSizingUp = true;

    private bool _isSizingDown = false;

    /// <summary>
    /// Taken from the camera's orthographic size in Start, so the zoom always returns to the size
    /// set in the scene.
    /// </summary>
    private float MAX_SIZE;
    private float _size;
    private Camera _camera;

    private float powerShake;

    public CameraEffectsElectric2D()
    {
        // Registers as soon as Unity constructs the component, before its Start runs.
        GameConfig.CameraEffectsElectric2D = this;
    }

    public void SetMaxRotationSpeed(float newMax)
    {
        MAX_ROT_SPEED = newMax;
    }

    private void Start()
    {
        GameConfig.CameraBG = GameObject.Find("CameraBG").GetComponent<Camera>();
        GameConfig.CameraMain = GameObject.Find("CameraController").GetComponent<Camera>();
        // Requires GameEventsDeployer to be registered with an audio clip. The clip length only
        // sets the first ramp rate, which ChangeSpeedUpDown replaces.
        float songTime = GameConfig.GameEventsDeployer.audio.clip.length;

        _camera = gameObject.GetComponent<Camera>();
        _splitRotSpeed = MAX_ROT_SPEED/songTime;
        _rotSpeed = INIT_ROT_SPEED;
        MAX_SIZE = _camera.orthographicSize;
        _splitSize = MAX_SIZE;
        _size = MAX_SIZE;
    }

    // Update is called once per frame
    private void Update()
    {
        if (!GameConfig.DoUpdate)
            return;
        if (_isCameraRotation)
            UpdateRotationSpeed();
        UpdateSizing();
    }

    /// <summary>
    /// Toggles rotation; the bool overload and SetIsRotation set the same flag directly.
    /// </summary>
    public void CameraRotationStartStop()
    {
        _isCameraRotation = !_isCameraRotation;
    }

    public void CameraRotationStartStop(bool isRotation)
    {
        _isCameraRotation = isRotation;
    }

    public void SetIsRotation(bool isRotation)
    {
        _isCameraRotation = isRotation;
    }

    /// <summary>
    /// Two coroutines flip the zoom direction twice: the first at once, the second after 0.5 − 0.1
    /// = 0.4 s. From the start state this shrinks at 16 units/s for 0.4 s (6.4 units, clamped at
    /// MIN_SIZE) and then grows back to MAX_SIZE.
    /// </summary>
    public void SizeDownUp()
    {
        StartCoroutine(SizeDownUpDelegate(0));
        StartCoroutine(SizeDownUpDelegate(TIME_TO_SIZE - .1f));
    }

    private IEnumerator SizeDownUpDelegate(float wait)
    {
        yield return new WaitForSeconds(wait);
        // Flips from whichever direction is current; both branches use the same rate, since only
        // the direction differs.
        if (_isSizeUpFlag)
        {
            _isSizeUpFlag = false;
            _isSizingUp = false;
            _isSizeDownFlag = true;
            _isSizingDown = true;
            SetSplitSizeUpDown(TIME_TO_SIZE);
        }
        else
        {
            _isSizeUpFlag = true;
            _isSizingUp = true;
            _isSizeDownFlag = false;
            _isSizingDown = false;
            SetSplitSizeUpDown(TIME_TO_SIZE);
        }
    }

    /// <summary>
    /// Sets the direction explicitly, unlike the parameterless overload, which toggles it and also
    /// turns rotation on.
    /// </summary>
    public void ChangeSpeedUpDown(bool isSpeedUp)
    {
        if (!isSpeedUp)
        {
            _isSpeedUpFlag = false;
            _isSpeedingUp = false;
            _isSpeedDownFlag = true;
            _isSpeedingDown = true;
            SetSplitSpeedUpDown(TIME_TO_ROT_SPEED_DOWN);
        }
        else
        {
            _isSpeedUpFlag = true;
            _isSpeedingUp = true;
            _isSpeedDownFlag = false;
            _isSpeedingDown = false;
            SetSplitSpeedUpDown(TIME_TO_ROT_SPEED_UP);
        }
    }

    public void ChangeSpeedUpDown()
    {
        SetIsRotation(true);
        if (_isSpeedUpFlag)
        {
            _isSpeedUpFlag = false;
            _isSpeedingUp = false;
            _isSpeedDownFlag = true;
            _isSpeedingDown = true;
            SetSplitSpeedUpDown(TIME_TO_ROT_SPEED_DOWN);
        }
        else
        {
            _isSpeedUpFlag = true;
            _isSpeedingUp = true;
            _isSpeedDownFlag = false;
            _isSpeedingDown = false;
            SetSplitSpeedUpDown(TIME_TO_ROT_SPEED_UP);
        }
    }

    /// <summary>
    /// A new MAX_ROT_SPEED from SetMaxRotationSpeed reaches the rate only at the next call here,
    /// while the clamp in UpdateRotationSpeed uses it at once.
    /// </summary>
    private void SetSplitSpeedUpDown(float time)
    {
        _splitRotSpeed = MAX_ROT_SPEED/time;
    }

    private void SetSplitSizeUpDown(float time)
    {
        _splitSize = MIN_SIZE/time;
    }

    private void UpdateRotationSpeed()
    {
        if (_isSpeedingUp)
            _rotSpeed += Time.deltaTime*_splitRotSpeed;
        if (_isSpeedingDown)
            _rotSpeed -= Time.deltaTime*_splitRotSpeed;

        // The clamps keep speed within INIT_ROT_SPEED..MAX_ROT_SPEED and end whichever ramp
        // reached a bound; the speed then holds until the next direction change.
        if (_rotSpeed < INIT_ROT_SPEED)
        {
            _rotSpeed = INIT_ROT_SPEED;
            _isSpeedingDown = false;
        }
        if (_rotSpeed > MAX_ROT_SPEED)
        {
            _rotSpeed = MAX_ROT_SPEED;
            _isSpeedingUp = false;
        }

        // Degrees for this frame only; Rotate adds them to the transform around z.
        _angleZ = Time.deltaTime*_rotSpeed;

        if (!IsClockwiseRotation)
            _angleZ = -_angleZ;
        transform.Rotate(_vecRotAxis, _angleZ);
    }

    private void UpdateSizing()
    {
        if (_isSizingUp)
            _size += Time.deltaTime*_splitSize;
        if (_isSizingDown)
            _size -= Time.deltaTime*_splitSize;

        // Same clamp-and-stop rule as rotation, bounding the size to MIN_SIZE..MAX_SIZE.
        if (_size > MAX_SIZE)
        {
            _size = MAX_SIZE;
            _isSizingUp = false;
        }
        if (_size < MIN_SIZE)
        {
            _size = MIN_SIZE;
            _isSizingDown = false;
        }

        _camera.orthographicSize = _size;
    }

    public void ShakeAccordingToDistance(float dist)
    {
        // The vertical punch strength follows the player's distance, scaled by the 1..10 range.
        powerShake = MathHelperEngine.Normalize(dist, MIN_DISTANCE_TO_PLAYER, MAX_DISTANCE_TO_PLAYER);

        iTween.PunchPosition(gameObject,
            iTween.Hash("amount", new Vector3(0, powerShake, 0), "time", .5f));
    }

    public void ShakeCamera()
    {
        // Fixed-strength shake, punching both horizontally and vertically.
        iTween.PunchPosition(gameObject, iTween.Hash("amount", new Vector3(.5f, .8f, 0), "time", .5f));
    }
}
