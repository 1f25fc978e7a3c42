/*
 * Moves the camera target smoothly onto a vehicle. LerpToVehicle makes the camera follow this
 * transform and slides it to the destination while LerpHeight changes the camera height to 10. It
 * then hands the camera to the destination itself.
 */
using System.Collections;
using UnityEngine;

public class Tag : MonoBehaviour
{
    public CarCameras cam;

    private void Start()
    {
    }

    private void Update()
    {
    }

    public IEnumerator LerpToVehicle(Transform to)
    {
        this.cam.target = base.transform;
        base.StartCoroutine(this.LerpHeight(this.cam.height, 10f));
        float speed = 1f;
        // Runs until this transform is within 0.25 units of the target.
        while ((base.transform.position - to.position).magnitude >= 0.25f)
        {
            base.transform.position = Vector3.Lerp(base.transform.position, to.position, speed * Time.deltaTime);
            base.transform.rotation = Quaternion.Lerp(base.transform.rotation, to.rotation, speed * Time.deltaTime);
            // The growing speed makes the approach accelerate. Lerp clamps its factor at 1, so
            // with 0.02 s frames the transform snaps to the target once speed reaches 50, after
            // 245 steps.
            speed += 0.2f;
            yield return new WaitForSeconds(0.01f);
        }
        this.cam.target = to;
    }

    public IEnumerator LerpHeight(float from, float to)
    {
        float difference = Mathf.Abs(from - to);
        // Moving a tenth of the gap per step gives about ten steps, 0.025 s apart; from 4 to 10,
        // each step adds 0.6. The loops test the live height, which can pass the target by less
        // than one step. Equal values do nothing.
        float step = difference / 10f;
        if (to > from)
        {
            while (this.cam.height < to)
            {
                this.cam.height += step;
                yield return new WaitForSeconds(0.025f);
            }
        }
        else if (to < from)
        {
            while (this.cam.height > to)
            {
                this.cam.height -= step;
                yield return new WaitForSeconds(0.025f);
            }
        }
    }
}
