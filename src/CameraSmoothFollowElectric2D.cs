using UnityEngine;

/// <summary>
/// Follows the player in x and y, keeping its own z, easing in over smoothTime seconds.
/// </summary>
public class CameraSmoothFollowElectric2D : MonoBehaviour
{
    public float smoothTime = 0.1f;

    private Vector3 _velocity;

    private void Start()
    {
        GameConfig.CameraSmoothFollow = this;
    }

    private void LateUpdate()
    {
        Vector3 target = GameConfig.PlayerReal.transform.position;
        target.z = transform.position.z;
        transform.position = Vector3.SmoothDamp(transform.position, target, ref _velocity, smoothTime);
    }
}
