using System;
using UnityEngine;

/// <summary>
/// The player car's controller. It sits on the car root beside the Rigidbody, Cars, AudioSource
/// and CustomPlayerController. Speed is the rigidbody's speed, read as miles per hour. There is no
/// physics engine: the pedals change the speed, the steering turns the car, and the car moves by
/// its velocity each frame.
/// </summary>
public class VehicleControl : MonoBehaviour
{
    [Serializable]
    public class CarSetting
    {
        /// <summary>
        /// Tyre grip: 3 holds the road, lower values let the car slide through turns.
        /// </summary>
        public float stiffness = 3f;
    }

    public CarSetting carSetting = new CarSetting();

    /// <summary>
    /// Only the active car takes the pedal input.
    /// </summary>
    public bool active = true;

    /// <summary>
    /// Speed gained per second with the accelerator fully down, and lost with the brake.
    /// </summary>
    public float acceleration = 5f;

    public float braking = 10f;

    /// <summary>
    /// Degrees a second the car turns at full steer.
    /// </summary>
    public float turnSpeed = 45f;

    [HideInInspector]
    public bool isLeftBlinkerOn;

    [HideInInspector]
    public bool isRightBlinkerOn;

    private Rigidbody body;

    private float milesDriven;

    public float speed
    {
        get { return body.velocity.magnitude; }
    }

    private void Awake()
    {
        body = GetComponent<Rigidbody>();
    }

    private void Update()
    {
        if (active && UIManager.ui != null && (UIManager.ui.accelInput > 0f || UIManager.ui.brakeInput > 0f))
        {
            float newSpeed = speed + (UIManager.ui.accelInput * acceleration - UIManager.ui.brakeInput * braking) * Time.deltaTime;
            if (newSpeed < 0f)
            {
                newSpeed = 0f;
            }
            Vector3 direction = speed > 0f ? body.velocity.normalized : transform.rotation * Vector3.forward;
            body.velocity = direction * newSpeed;
        }
        transform.position = transform.position + body.velocity * Time.deltaTime;
        milesDriven += speed * Time.deltaTime / 3600f;
    }

    /// <summary>
    /// Turns a moving car; steer runs from -1 (full left) to 1 (full right). With less grip the
    /// velocity follows the turn only partly, so the car slides.
    /// </summary>
    public void CarSteer(float steer)
    {
        if (speed <= 0f)
        {
            return;
        }
        float angle = steer * turnSpeed * Time.deltaTime;
        transform.rotation = transform.rotation * Quaternion.Euler(0f, angle, 0f);
        body.velocity = Quaternion.Euler(0f, angle * Mathf.Clamp(carSetting.stiffness / 3f, 0f, 1f), 0f) * body.velocity;
    }

    public void StartLeftBlinker(bool on)
    {
        isLeftBlinkerOn = on;
    }

    public void StartRightBlinker(bool on)
    {
        isRightBlinkerOn = on;
    }

    /// <summary>
    /// Adds the whole miles driven since the last call to the profile.
    /// </summary>
    public void UpdateDistance()
    {
        int miles = (int)milesDriven;
        Profile.DistanceTravelled += miles;
        milesDriven -= miles;
    }
}
