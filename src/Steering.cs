using UnityEngine;

/// <summary>
/// The on-screen steering wheel. Dragging sideways while the pointer is down turns it; released,
/// it returns to the centre.
/// </summary>
public class Steering : MonoBehaviour
{
    public float maximumSteeringAngle = 200f;

    public float dragSensitivity = 10f;

    public float returnSpeed = 5f;

    private float wheelAngle;

    private void Update()
    {
        if (Input.GetMouseButton(0))
        {
            wheelAngle = Mathf.Clamp(wheelAngle + Input.GetAxis("Mouse X") * dragSensitivity, -maximumSteeringAngle, maximumSteeringAngle);
        }
        else
        {
            wheelAngle = Mathf.Lerp(wheelAngle, 0f, returnSpeed * Time.deltaTime);
        }
        transform.localEulerAngles = new Vector3(0f, 0f, -wheelAngle);
    }

    /// <summary>
    /// The steer input: -1 at full left lock, 1 at full right.
    /// </summary>
    public float GetAngle()
    {
        return wheelAngle / maximumSteeringAngle;
    }
}
