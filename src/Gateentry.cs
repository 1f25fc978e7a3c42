using UnityEngine;

/// <summary>
/// A boom gate: closed it lies flat, open its arm is raised.
/// </summary>
public class Gateentry : MonoBehaviour
{
    public bool isOpen;

    public float openAngle = 90f;

    public void toggleGate()
    {
        isOpen = !isOpen;
        transform.localEulerAngles = new Vector3(0f, 0f, isOpen ? openAngle : 0f);
    }
}
