using UnityEngine;

/// <summary>
/// The type of GameManager's unused switchCar slot.
/// </summary>
public class SwitchCar : MonoBehaviour
{
}
