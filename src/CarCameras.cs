using UnityEngine;

/// <summary>
/// The level camera on Camera.main. Once started it follows the player car from behind (or, with
/// isBackCam off, from the front looking back), at the given height and distance.
/// </summary>
public class CarCameras : MonoBehaviour
{
    public Transform target;

    public float height = 4f;

    public float distance = 8f;

    /// <summary>
    /// Extra turn of the view around the car, in degrees.
    /// </summary>
    public float yawAngle;

    public bool isBackCam = true;

    public bool stopCameraUpdate;

    private bool following;

    /// <summary>
    /// Starts following GameManager's car; a car spawned later is picked up when it appears.
    /// </summary>
    public void StartCam()
    {
        following = true;
        RefreshVehicle();
    }

    /// <summary>
    /// Takes GameManager's current car as the target.
    /// </summary>
    public void RefreshVehicle()
    {
        if (GameManager.gameManager.myCar != null)
        {
            target = GameManager.gameManager.myCar.transform;
        }
    }

    private void Update()
    {
        if (!following || stopCameraUpdate)
        {
            return;
        }
        if (target == null)
        {
            RefreshVehicle();
            if (target == null)
            {
                return;
            }
        }
        float yaw = target.eulerAngles.y + yawAngle + (isBackCam ? 0f : 180f);
        Vector3 back = Quaternion.Euler(0f, yaw, 0f) * Vector3.forward * -distance;
        transform.position = target.position + back + new Vector3(0f, height, 0f);
        transform.eulerAngles = new Vector3(15f, yaw, 0f);
    }
}
