using System;
using UnityEngine;

/// <summary>
/// Turns to point at the current parking spot, read again each time the compass is enabled.
/// GameManager sends EnablePointer to its pointercompass (with manualSelect, to the object in
/// allCars[carCounter]) to point it at a spot's reference instead, so a Compass placed there receives it.
/// </summary>
public class Compass : MonoBehaviour
{
    private Transform target;

    private void OnEnable()
    {
        target = GameManager.gameManager.currentParkingspot.transform;
    }

    private void EnablePointer(Transform pointAt)
    {
        target = pointAt;
    }

    private void Update()
    {
        Vector3 direction = target.position - transform.position;
        float yaw = (float)(Math.Atan2(direction.x, direction.z) * 180.0 / Math.PI);
        transform.eulerAngles = new Vector3(0f, yaw, 0f);
    }
}
