/*
 * Acts as one corner trigger of a MainParker parking spot. All corners share the parker's checks
 * counter. When 4 corners hold the car, or 1 corner in checkpoint mode, the parker's fullParked
 * coroutine starts, and in the normal case the car's velocity is polled. An "Obstacles" entry on
 * an AI-checking trigger schedules the AI win.
 */
using UnityEngine;
using System.Collections;

public class ParkCheck : MonoBehaviour {

	MainParker mp;
	Rigidbody r ;
	public bool checkForAi;

	/// <summary>
	/// Static, so all ParkCheck instances share it. Every Start resets it to 0.
	/// </summary>
	public static int count=0;

	void Start ()
	{
		mp = gameObject.GetComponentInParent<MainParker> ();
		count = 0;
	}

	void OnTriggerEnter (Collider  c)
	{
		if (c.gameObject.tag == "Car") {
			if (r == null)
				r = c.gameObject.GetComponentInParent <Rigidbody> ();
			mp.checks++;
			if (mp.checks == 4 && !mp._checkpoint) {
				StartCoroutine (mp.fullParked ());
				StopCoroutine ("CheckVelo");
				StartCoroutine (CheckVelo (r));
			} else if (mp.checks == 1 && mp._checkpoint)
				StartCoroutine (mp.fullParked ());
		} else if(c.gameObject.tag == "Obstacles" && checkForAi)
		{
			count ++;
			Debug.Log ("entered AI:"+count);
			// Only the first obstacle entry counts. Later entries just raise the counter.
			if(count == 1)
			StartCoroutine (_AIWon ());
		}
	}
	/// <summary>
	/// Re-polls every 0.1 s while all 4 corners are occupied and sets noVelo once speed drops below
	/// 0.4. The poll ends when a corner is exited.
	/// </summary>
	IEnumerator CheckVelo (Rigidbody r)
	{
		if (mp.checks == 4) {
			if (r.velocity.magnitude < 0.4f) {
				mp.noVelo = true;
			}
			yield
			return new WaitForSeconds (0.1f);
			StartCoroutine (CheckVelo (r));
		}
	}

	void OnTriggerExit (Collider c)
	{
		if (c.gameObject.tag == "Car")
			mp.checks--;
	}

	IEnumerator _AIWon()
	{
		yield return new WaitForSeconds (1.8f);
		mp.AIwin ();
	}
}
