using UnityEngine;

/// <summary>
/// The parent of the player car in a level. allCars[0] is the spawn pose.
/// </summary>
public class AllCarsContainer : MonoBehaviour
{
    public GameObject[] allCars;
}
