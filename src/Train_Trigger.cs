/*
 * Starts the train animators when the car enters and raises the stopper objects, which start
 * hidden. Seven seconds later StopperOff hides them again and clears StopCar on every TSSimpleCar
 * in the scene.
 */
using UnityEngine;

public class Train_Trigger : MonoBehaviour 
{
	public Animator[] allTrainAnimators;
	public GameObject[] stoppers;
	// Use this for initialization
	void Start ()
	{
		for (int i = 0; i < stoppers.Length; i++) 
		{
			stoppers[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") 
		{
			for (int i = 0; i < allTrainAnimators.Length; i++)
			{
				allTrainAnimators[i].enabled =true;
			}

			for (int i = 0; i < stoppers.Length; i++) 
			{
				stoppers[i].SetActive(true);
			}
			// Each entry schedules another call.
			Invoke("StopperOff" , 7 );
		}
	}

	void StopperOff ()
	{

	
		TSSimpleCar[] _aicarsControl =  FindObjectsOfType<TSSimpleCar>();
		for (int i = 0; i < _aicarsControl.Length; i++)
		{
			_aicarsControl[i].StopCar = false;		
		}

			for (int i = 0; i < stoppers.Length; i++) 
		{
			stoppers[i].SetActive(false);
		}
	}
}
