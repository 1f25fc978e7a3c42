/*
 * Toggles every gate in gates each time a Car enters the trigger.
 */
using UnityEngine;

public class ToggleGates : MonoBehaviour
{
    public Gateentry[] gates;

    private void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Car")
        {
            foreach (Gateentry gate in this.gates)
            {
                gate.toggleGate();
            }
        }
    }
}
