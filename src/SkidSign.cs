/*
 * Makes the car slide while it stays inside this trigger. At speed 20 or more its stiffness
 * setting drops to 0.5; below that, and on exit, it is set back to 3.
 */
using UnityEngine;

public class SkidSign : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.tag == "Car") 
		{
			if (GameManager.gameManager.myCar.speed < 20)
			{
				GameManager.gameManager .myCar.carSetting.stiffness = 3f;
			}
			else
			{
				GameManager.gameManager .myCar.carSetting.stiffness = .5f;
			}
		}
	}

	void OnTriggerExit(Collider col)
	{
		if (col.gameObject.tag == "Car") 
		{
			GameManager.gameManager .myCar.carSetting.stiffness = 3f;
		}
	}
}
