/*
 * Acts as a minimum-speed check zone. While the car is inside, it compares twice the car's speed
 * against GameManager's minSpeedLimit. If the car is too slow, it removes one life, shows a
 * zero-coin notification and counts signal damage. If no lives remain and revive is off, it sets
 * the game state to GAMELOSE. It then deactivates itself, so the sign penalises at most once.
 */
using UnityEngine;

public class MinSpeedLimit : MonoBehaviour
{
		bool damageReceived;
		bool noDamagepurchased;
		VehicleControl car;
		public int speedLimit=50;
		public string msg1;
		public string msg2;
		string reason="Speed check missed!\n You are too slow.";
		private string[] texts = new string[]{ "Careful! You’ll ruin the car.",
		"Ouch! We could’ve gotten hurt." };
		// Use this for initialization
		void Start ()
		{
				noDamagepurchased = GameConstants.ComboPurchased;
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.CompanionSelect.justin) {
						msg1= "When you miss the speed limit sign, you lose a life.";
						msg2 = "Careful! You’re down to last life.";
			} else {
				msg1 = texts[UnityEngine.Random.Range(0, texts.Length)];
				msg2 = "Careful! You’re down to last life.";
			}
			
		}
				

				// Caches the car at start. OnTriggerStay falls back to searching the scene if this
				// is null.
				car = GameManager.gameManager != null ? GameManager.gameManager.myCar : null;
		}
	
		// Update is called once per frame
		void Update ()
		{
	
		}


		void OnTriggerStay (Collider col)
		{
				if (col.gameObject.tag == "Car") {
						if (GameManager.gameManager != null) {
								// This overwrites the inspector value every physics step, so the
								// field default only applies when there is no GameManager.
								speedLimit = GameManager.gameManager.minSpeedLimit;
						}
						if (car == null) {
								car = FindObjectOfType<VehicleControl> ();
								// Returns after finding the car, so the first check happens on the
								// next stay callback.
								return;
						}
						// Speed is doubled before the comparison. For example, with a limit of 50,
						// a speed of 20 gives 40 and is penalised, while a speed of 25 gives 50
						// and is not.
						if (car.speed * 2 < speedLimit && !damageReceived) {
								if (GameManager.gameManager == null) {
										return;
								}

								CustomPlayerController controller = GameManager.gameManager.myCar.GetComponent<CustomPlayerController> ();

								GameManager.gameManager.currentDamage --;
				if (UIManager.ui != null) {
					UIManager.ui.ShowRewardPenaltyNotification(0,reason);
				}
								GameManager.gameManager.ignoredRule = true;
				GameConstants.signaldemage ++;
								GameManager.gameManager.notificationTime = 5;
				// Set before deactivation, so a repeat penalty cannot happen within the same stay.
				damageReceived = true;

				if (UIManager.ui != null)
								{
									UIManager.ui.UpdateDamage ();
								}
								if (GameManager.gameManager.currentDamage <= 0 && !GameConstants.isReviveOn) {
										GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
										print ("death from here");
								}
								gameObject.SetActive (false);

						}
				}

		}

		/// <summary>
		/// Re-arms the check once the car leaves the zone.
		/// </summary>
		void OnTriggerExit (Collider col)
		{
				if (col.gameObject.tag == "Car") {
						damageReceived = false;
				}

		}
	
}
