/*
 * Starts the linked AI car moving when a Car enters, then deactivates itself so it fires only
 * once.
 */
using UnityEngine;

namespace SWS
{
    public class TriggerVehicle : MonoBehaviour
    {
        public minimalMove aicar;

        private void OnTriggerEnter(Collider obj)
        {
            if (obj.gameObject.tag == "Car")
            {
                this.aicar.StartMove();
                base.gameObject.SetActive(false);
            }
        }
    }
}
