/*
 * Penalises the player car for speeding inside this trigger. Start picks the warning texts and
 * caches the manager's car. While the car stays inside, a doubled speed above speedLimit takes
 * coins once per pass outside free mode. It also refreshes the damage display and may switch the
 * game to the lose state. The damageReceived flag blocks repeats until the car leaves the trigger.
 */
using UnityEngine;

public class SpeedLimits : MonoBehaviour
{
	public int speedLimit = 50;

	public string msg1;
	public string msg2;

	string[] texts = new string[] { "Careful! You’ll ruin the car.", "Ouch! We could’ve gotten hurt." };

	bool damageReceived = false;
	bool noDamagepurchased = false;

	string reason = "Speed limit exceeded!";

	VehicleControl car;

	// Use this for initialization
	void Start ()
	{
		noDamagepurchased = GameConstants.ComboPurchased;

		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.CompanionSelect.justin) {
				msg1 = "When you miss the speed limit sign, you lose a life.";

				msg2 = "Careful! You’re down to last life.";
			} else {
				msg1 = texts [Random.Range (0, texts.Length)];

				msg2 = "Careful! You’re down to last life.";
			}
		}

		car = GameManager.gameManager != null ? GameManager.gameManager.myCar : null;

	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerStay (Collider col)
	{
		if (col.gameObject.tag == "Car") {
			// If no car was cached, it is looked up here and the speed check waits for the next
			// physics step.
			if (car == null) {
				car = FindObjectOfType<VehicleControl> ();
				return;
			}


			// Example: speed 30 doubles to 60, which exceeds the default limit of 50; speed 25
			// gives exactly 50 and passes.
			if (car.speed * 2 > speedLimit && !damageReceived) {

				if (GameManager.gameManager == null) {
					return;
				}

				print ("car speed" + car.speed * 2 + " speed limit " + speedLimit);

				CustomPlayerController playerStats = GameManager.gameManager.myCar.GetComponent<CustomPlayerController> ();

				if (!GameManager.gameManager.isFreeMode) {
					damageReceived = true;
					Prime31.P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.RoadSignsCoinsPenalty);
					// A balance lower than the penalty ends at 0 rather than going negative.
					if (Prime31.P31Prefs.getInt (RALVENIXGameConstants.KEY_COINBALANCE) <= 0)
						Prime31.P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, 0);

					GameManager.gameManager.totalCreditsDeducted += RALVENIXGameConstants.RoadSignsCoinsPenalty;
					UIManager.ui.ShowRewardPenaltyNotification (-RALVENIXGameConstants.RoadSignsCoinsPenalty, reason);
					print ("duducted from speed limit " + col.gameObject.name + " this name " + gameObject.name);
					GameManager.gameManager.ignoredRule = true;
					GameConstants.signaldemage++;
					GameManager.gameManager.notificationTime = 5;
				}

				damageReceived = true;
				UIManager.ui.UpdateDamage ();

				if (GameManager.gameManager.currentDamage <= 0) {
					if (!GameConstants.isReviveOn) {
	
						GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
						print ("death from here");
					}
				}
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.gameObject.tag == "Car") {
			damageReceived = false;
		}
	}
}
