/*
 * Rewards the player for stopping at a stop or yield sign. Entering the trigger captures the car's
 * VehicleControl, unless the combo purchase is active or this object is a stopper. While inside, a
 * speed of at most 1, or at most 20 for a yield sign, marks the car stopped and hides the child.
 * The first time only, it also adds coins, shows a notice and deactivates the parent object.
 * Leaving clears the per-pass state and shows the child again.
 */
using UnityEngine;
using Prime31;
public class StopSign : MonoBehaviour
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

	public bool collidedWithWrongSide=false;

	string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };

	bool rewarded = false;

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

		if (myChild != null) {
			// Moves the child out from under this sign to become its sibling, so it can be shown
			// and hidden apart from this object.
			myChild.parent = transform.parent;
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
	}

	void OnTriggerStay (Collider col)
	{

		// playerCar stays null when the combo purchase made OnTriggerEnter return early, so no
		// reward is possible then.
		if (col.gameObject.tag == "Car" && !isStopper && playerCar!=null ) {


			if (isYieldStopSign) {
				if (playerCar.speed <= 20) {
					carStopped = true;
					if (myChild != null) {
						myChild.gameObject.SetActive (false);
					}

					// rewarded is never reset in this class, so each sign pays out once;
					// collidedWithWrongSide is cleared on exit.
					if (!rewarded && !collidedWithWrongSide) {
						rewarded = true;
						collidedWithWrongSide = true;
						Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,ScoreManager.GetCoinBalance()+ RALVENIXGameConstants.RoadSignsCoinsReward );

						GameManager.gameManager.totalCreditsEarned += RALVENIXGameConstants.RoadSignsCoinsReward;
						transform.parent.gameObject.SetActive(false);
						UIManager.ui.ShowRewardPenaltyNotification (RALVENIXGameConstants.RoadSignsCoinsReward, "Yield sign followed!");
					}
				}
			} else if (playerCar.speed <= 1) {
				carStopped = true;
				if (myChild != null) {
					myChild.gameObject.SetActive (false);
				}
				if (!rewarded  && !collidedWithWrongSide ) {
					
					transform.parent.gameObject.SetActive(false);
					collidedWithWrongSide = true;
					rewarded = true;
					Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,ScoreManager.GetCoinBalance()+ RALVENIXGameConstants.RoadSignsCoinsReward );

					UIManager.ui.ShowRewardPenaltyNotification (RALVENIXGameConstants.RoadSignsCoinsReward, "Stop sign followed!");

					GameManager.gameManager.totalCreditsEarned += RALVENIXGameConstants.RoadSignsCoinsReward;
				}
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Car" && !isStopper) {
			
			collidedWithWrongSide = false;
			print ("Car Stopped " + col.gameObject.name);
			playerCar = null;
			carStopped = false;
			if (myChild != null) {
				myChild.gameObject.SetActive (true);
				// The child must carry its own StopSign component, or GetComponent returns null
				// and this assignment throws.
				myChild.gameObject.GetComponent<StopSign>().carStopped =false;
			}
		}
	}
}
