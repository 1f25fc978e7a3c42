/*
 * Pairs a sign trigger with a stopper trigger: the stopper is the sign's first child, found in
 * Start when this object is not a stopper. Stopping in the sign trigger sets carStopped and hides
 * the child stopper. That means speed 1 or less, or 20 or less for a yield sign. Exiting shows the
 * stopper again. A car reaching an active stopper counts as an ignored rule, refreshes damage and
 * may end the game. With disableAfterStop set, the stopper then deactivates.
 */
using UnityEngine;

public class StopSign1 : MonoBehaviour
{
	public bool carStopped;
	public VehicleControl playerCar;
	public bool isStopper;
	public bool disableAfterStop;

	public string msg1;
	public string msg2;

	public bool instantGameOver = false;
	public bool isYieldStopSign = false;
	public Transform myChild;

	string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };
	// Use this for initialization
	void Start ()
	{
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.CompanionSelect.justin) {
				msg1 = "Watch it! You’ll lose a life if you don’t follow the road sign.";

				msg2 = "Careful! You’re down to last life.";
			} else {
				msg1 = texts [Random.Range (0, texts.Length)];
				msg2 = "Careful! You’re down to last life.";
			}
		}

		if (!isStopper) {
			// GetChild throws if the object has no children, so every non-stopper sign needs at
			// least one.
			myChild = this.transform.GetChild (0);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter (Collider col)
	{
		if (GameConstants.ComboPurchased) {
			return;
		}
		if (col.gameObject.tag == "Car" && !isStopper) {
			playerCar = col.transform.parent.parent.GetComponent<VehicleControl> ();

		}

		if (isStopper && col.gameObject.tag == "Car") {
			// On the stopper, carStopped is set after a penalty and cleared by the parent sign
			// when the car exits, so each pass is counted once.
			if (carStopped) {
				return;
			}


			if (GameManager.gameManager == null) {
				return;
			}

			CustomPlayerController playerStats = GameManager.gameManager.myCar.GetComponent<CustomPlayerController> ();

			GameManager.gameManager.ignoredRule = true;
			GameConstants.signaldemage++;
			GameManager.gameManager.notificationTime = 5;

			if (instantGameOver) {
				// Forcing damage to zero also trips the check below, which sets the lose state
				// again unless revive is on.
				GameManager.gameManager.currentDamage = 0;
				GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
				print ("here");
			}



			UIManager.ui.UpdateDamage ();
			if (GameManager.gameManager.currentDamage <= 0) {
				if (!GameConstants.isReviveOn) {

					GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
					print ("death from here");
				}
			}
			carStopped = true;
			if (disableAfterStop) {
				gameObject.SetActive (false);
			}
		}
	}

	void OnTriggerStay (Collider col)
	{

		if (col.gameObject.tag == "Car" && !isStopper && playerCar!=null ) {


			if (isYieldStopSign) {
				if (playerCar.speed <= 20) {
					carStopped = true;
					if (myChild != null) {
						myChild.gameObject.SetActive (false);
					}
				}
			} else if (playerCar.speed <= 1) {
				carStopped = true;
				if (myChild != null) {
					myChild.gameObject.SetActive (false);
				}
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Car" && !isStopper) {
			playerCar = null;
			carStopped = false;
			if (myChild != null) {
				myChild.gameObject.SetActive (true);
				myChild.gameObject.GetComponent<StopSign1>().carStopped =false;
			}
		}
	}
}
