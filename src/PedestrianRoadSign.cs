/*
 * Drives a pedestrian's walking animation through the animator's "walking" flag: other scripts
 * call StartPedestrian, and touching a "Stop"-tagged trigger clears the flag and turns off its
 * movement components.
 */
using UnityEngine;

public class PedestrianRoadSign : MonoBehaviour {
	Animator animator;
	// Use this for initialization
	void Start () {
		animator = gameObject.GetComponent<Animator> ();
		animator.SetBool ("walking", false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartPedestrian()
	{
		animator.SetBool ("walking", true);
	}
	public void StopPedestrin()
	{
		animator.SetBool ("walking", false);
	}

	void OnTriggerEnter(Collider col)
	{
		print ("pedestrian collided with " + col.gameObject.tag + " " + col.gameObject.name  ); 
		if (col.gameObject.tag == "Stop")
		{
			StopPedestrin();
			// Movement stays off until a car entering a PedestrianTrigger turns these components
			// back on.
			gameObject.GetComponent<MoveForward>().enabled =false;
			gameObject.GetComponent<SmartPedestrian>().enabled =false;
		}
	}
}
