using UnityEngine;

/// <summary>
/// Marks an area active while the car is inside; an exit-area child clears its parent's flag.
/// </summary>
public class TurnRestriction : MonoBehaviour
{

	public bool isDetector;
	public bool isActive;
	public bool isExitArea;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") 
		{
			isActive = true;
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Car") 
		{
			if (isExitArea) {
				// Requires a TurnRestriction on the parent object.
				transform.parent.GetComponent<TurnRestriction> ().isActive = false;
			}
		}
	}
}
