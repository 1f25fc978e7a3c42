/*
 * Acts as a trigger zone that attaches to the first "Car"-tagged collider to enter, reading its
 * VehicleControl from the collider's grandparent. On that first entry it shows the blinker
 * notification, but only while the stored PlayerPrefs flag is still false, and then sets the flag.
 * While the car stays inside, the zone records which blinker is on. On exit it drops the car
 * reference.
 */
using UnityEngine;

public class BlinkerReward : MonoBehaviour
{

	[HideInInspector]
	public VehicleControl myCar;
	public bool rightBlinkerStarted;
	public bool leftBlinkerStarted;
	public bool isActive;

	/// <summary>
	/// Backed by PlayerPrefs, so the value persists across sessions. The setter saves immediately.
	/// </summary>
	public static bool blinkerTutorialComplete
	{
		set
		{
			PlayerPrefsX.SetBool("blinkerTutorialComplete",value);
            PlayerPrefs.Save();
		
		}
		get
		{
			
			return PlayerPrefsX.GetBool("blinkerTutorialComplete",false);
		}
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if (myCar == null && (col.gameObject.tag == "Car")) {
			if (!blinkerTutorialComplete) {
				UIManager.ui.ShowBlinkersNotification ();
				blinkerTutorialComplete = true;
			}
			myCar = col.transform.parent.parent.GetComponent<VehicleControl> ();
			isActive = true;
		}
	}

	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Car") {
			// If neither blinker is on, both flags keep their earlier values, so they record the
			// last blinker seen rather than the current state.
			if (myCar.isLeftBlinkerOn) {
				leftBlinkerStarted = true;
				rightBlinkerStarted = false;

			} else if (myCar.isRightBlinkerOn) {

				leftBlinkerStarted = false;
				rightBlinkerStarted = true;
			}
			
		}
	}
	
	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Car") {
			myCar = null;
			isActive = false;


		}
	}
}
