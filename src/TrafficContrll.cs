/*
 * Component whose Start and Update are empty.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class TrafficContrll : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
