/*
 * Orbits the camera around target from pointer drags. With rotatePlatform set, it turns a platform
 * carrying the vehicle instead. Start reads the starting yaw and pitch from the transform. Update
 * turns drag movement into a slowly decaying spin that feeds those angles. ResetPos restores the
 * starting pose and rereads it through Start.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

[AddComponentMenu("Camera-Control/Mouse Orbit with zoom")]
public class MouseOrbitImproved : MonoBehaviour
{
    public Transform target;

    public float distance = 5f;

    public float xSpeed = 120f;

    public float ySpeed = 120f;

    public float yMinLimit = -20f;

    public float yMaxLimit = 80f;

    public float distanceMin = 0.5f;

    public float distanceMax = 15f;

    private Rigidbody rigidbody;

    private float x;

    private float y;

    public bool canRotate;

    private Quaternion rotation;

    public Transform center;

    public Transform rotationCenter;

    public bool rotatePlatform;

    public Transform platform;

    private Vector3 negDistance;

    private Vector3 position;

    private Vector3 originalPos;

    private Vector3 originalRot;
    /// <summary>
    /// Drag speed carried between frames, so the orbit keeps turning after the pointer stops and
    /// only slowly settles.
    /// </summary>
    Vector3 delta=Vector3.zero;
    Vector3 lastPos=Vector3.zero;
    private void Start()
    {
        // Camera offset behind the target along local -z; Update eases it toward the current
        // distance.
        this.negDistance = new Vector3(0f, 0f, -this.distance);
        Vector3 eulerAngles = base.transform.eulerAngles;
        this.x = eulerAngles.y;
        this.y = eulerAngles.x;
        this.rigidbody = base.GetComponent<Rigidbody>();
        if (this.rigidbody != null)
        {
            this.rigidbody.freezeRotation = true;
        }
        // Kept so that ResetPos can return to the pose the object started with.
        this.originalPos = base.transform.localPosition;
        this.originalRot = base.transform.localEulerAngles;
    }

    private void Update()
    {
        if (this.center != null)
        {
            this.center.eulerAngles = new Vector3(0f, this.rotationCenter.eulerAngles.y, 0f);
        }
        if (this.canRotate)
        {
            if (Input.GetMouseButtonDown(0))
            {
                lastPos = Input.mousePosition;
            }
            else if (Input.GetMouseButton(0))
            {
                // Drags in the bottom fifth of the screen are ignored, which leaves delta at its
                // last value.
                if (Input.mousePosition.y>Screen.height/5)
                {
                    delta = (Input.mousePosition - lastPos)*2f;
                    lastPos = Input.mousePosition;
                }
            }
            // Limits horizontal speed to ±30. With delta.x = 30 at 60 fps, yaw changes by 30 ×
            // (1/60) × 6 = 3 degrees per frame.
            float spin = Mathf.Clamp(delta.x,-30,30);
            delta = new Vector3(spin, delta.y, delta.z);
            // The decay factor is 0.1 × deltaTime, about 0.17% per frame at 60 fps, so a released
            // spin fades very gradually.
            if (Input.touchCount == 0||Input.GetMouseButtonUp(0))
            {
                delta.x = Mathf.Lerp(delta.x, 0f, 0.1f * Time.deltaTime);
                delta.y = Mathf.Lerp(delta.y, 0f, 0.1f * Time.deltaTime);
            }
            this.x += delta.x * Time.deltaTime * 6f;
            this.y -= delta.y * Time.deltaTime * 3f;
            this.y = MouseOrbitImproved.ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
            this.rotation = Quaternion.Euler(this.y, this.x, 0f);
            // Changing distance at runtime zooms smoothly instead of jumping.
            this.negDistance = Vector3.Lerp(this.negDistance, new Vector3(0f, 0f, -this.distance), 2f * Time.deltaTime);
            this.position = this.rotation * this.negDistance + this.target.position;
            if (!this.rotatePlatform)
            {
                base.transform.rotation = this.rotation;
                base.transform.position = this.position;
            }
            else
            {
                // Parents the vehicle to the platform so that it turns with it.
                if (FindObjectOfType<VehicleControl>() != null)
                {
                    FindObjectOfType<VehicleControl>().transform.parent = this.platform;
                }
                this.platform.rotation = this.rotation;
                // Keeps only the yaw, negated, so the platform turns flat about its vertical axis.
                this.platform.eulerAngles = new Vector3(0f, -this.platform.eulerAngles.y, 0f);
            }
        }
    }

    public void ResetPos()
    {
        base.transform.localPosition = this.originalPos;
        base.transform.localEulerAngles = this.originalRot;
        this.Start();
    }

    /// <summary>
    /// Wraps the angle by 360 at most once, then clamps it. With limits of -20 to 80, 370 becomes
    /// 10 and stays 10, while 730 becomes 370 and clamps to 80.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360f)
        {
            angle += 360f;
        }
        if (angle > 360f)
        {
            angle -= 360f;
        }
        return Mathf.Clamp(angle, min, max);
    }
}
