using UnityEngine;

/// <summary>
/// Marks a pedestrian's walking behaviour; PedestrianTrigger and PedestrianRoadSign switch it on
/// and off together with MoveForward.
/// </summary>
public class SmartPedestrian : MonoBehaviour
{
}
