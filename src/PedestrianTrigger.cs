using UnityEngine;

/// <summary>
/// Placed ahead of a crossing so an approaching car sets the linked pedestrian walking.
/// </summary>
public class PedestrianTrigger : MonoBehaviour {
	public PedestrianRoadSign myPedestrian;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car")
		{
			myPedestrian.StartPedestrian();
			// Re-enables the movement that a "Stop" collider on PedestrianRoadSign turned off.
			myPedestrian.GetComponent<MoveForward>().enabled =true;
			myPedestrian.GetComponent<SmartPedestrian>().enabled =true;
		}
	}
}
