/*
 * Toggles a UI indicator button that pairs with an opposite-side button through otherBlinker.
 * Turning one on switches the other off and schedules an automatic StopBlinker after 7 seconds.
 * Each change is pushed to both the VehicleControl and the Cars component on GameManager's current
 * car, so the two must stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blinkers : MonoBehaviour {

	public enum BlinkerType
	{
		Left,
		Right
	}
	public BlinkerType myType;
	[HideInInspector]
	public bool blinkerOn = false;
	public Blinkers otherBlinker;

	public GameObject myChild;

	// Use this for initialization
	void Start () {
	}
	public void StartBlinker()
	{
		GAHelper.LogEvent ("Indicators", "Tapped");
		VehicleControl c = GameManager.gameManager.myCar.GetComponent<VehicleControl>();
		print (c.name);
		Cars car = GameManager.gameManager.myCar.GetComponent<Cars>();
		
		// The visibility of myChild serves as the on/off state. An inactive child means this tap
		// turns the blinker on.
		if(!myChild.activeSelf)
		{
			myChild.SetActive(true);
			otherBlinker.StopBlinker();
			otherBlinker.blinkerOn = false;
			blinkerOn = false;
		
			// Cancelling before invoking means repeated activations restart the 7-second timer
			// instead of stacking several pending stops.
			CancelInvoke ("StopBlinker");
			Invoke ("StopBlinker",7);

			if(myType == BlinkerType.Right)
				{
					c.StartRightBlinker(true);
					car.StartBlinker();
				}
				else if(myType == BlinkerType.Left)
				{
					c.StartLeftBlinker(true);
					car.StartBlinker();

				}
		}
		else
		{
			myChild.SetActive(false);
			blinkerOn = true;
			if(myType == BlinkerType.Right)
			{
				c.StartRightBlinker(false);
				car.StopBlinker();
			}
			else if(myType == BlinkerType.Left)
			{
				
				c.StartLeftBlinker(false);
				car.StopBlinker();
			}
		}

	}
	public void StopBlinker()
	{
		// Clears any pending auto-stop so that a stop triggered by the other button, or by the
		// timer itself, leaves no stale invoke behind.
		CancelInvoke ("StopBlinker");
		VehicleControl c = GameManager.gameManager.myCar.GetComponent<VehicleControl>();
		transform.GetChild (0).gameObject.SetActive (false);
	 	Cars car = GameManager.gameManager.myCar.GetComponent<Cars>();
		if(myType == BlinkerType.Right)
		{
			car.StopBlinker();
			c.StartRightBlinker(false);
			
		}
		else if(myType == BlinkerType.Left)
		{
			car.StopBlinker();
			c.StartLeftBlinker(false);

		}

		
	}
	void UpdateBlinker()
	{
	}


}
