/*
 * Handles road-sign violations: one-way entry, turn restriction, no passing, no U-turn and stop
 * sign. Child colliders with isTrigger set the parent's isTriggered while the car is inside them.
 * The parent collider only penalises a car whose entry was not first flagged this way, so
 * approaching through the permitted side suppresses the penalty. Buying the combo skips all
 * penalties. Damage deducts coins outside free mode, chooses a message by flag, can force game
 * over, and sets GAMELOSE when lives run out with revive off.
 */
using UnityEngine;
using Prime31;

public class OneWay : MonoBehaviour
{
    public bool isTriggered;
    public bool isTrigger;
    public bool instantGameOver;
		public bool isTurnRestriction;
		public bool isDoNotPass; //do not overtake
		public bool isNoUTurn;
		public TurnRestriction myTurnDetector;
		public bool isStopSign;
		public string msg1;
		public string msg2;
		/// <summary>
		/// Once set, the sign never penalises again. Turn restrictions never set it.
		/// </summary>
		private bool rewarded;
	private string[] texts = new string[]{ "Careful! You’ll ruin the car.",
		"Ouch! We could’ve gotten hurt." };
		void Start ()
		{
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.CompanionSelect.justin) {
						msg1= "Watch it! You’ll lose a life if you don’t follow the road sign.";
					msg2 = "Careful! You’re down to last life.";
			} else {
				msg1 = texts[Random.Range(0, texts.Length)];
				msg2 = "Careful! You’re down to last life.";
			}
			
		}
		}
		
		// Update is called once per frame
		void Update ()
		{
		
		}
		
    void OnTriggerEnter (Collider col)
    {
        if (col.gameObject.tag == "Car" && isTrigger) {
            // Marks the parent sign, not this child, so the parent's entry check can see that the
            // car came from the allowed side.
            transform.parent.GetComponent<OneWay> ().isTriggered = true;
        }
		if (GameConstants.ComboPurchased) {
			return;
        }

	if (col.gameObject.tag == "Car" && !isTriggered && !isTrigger && !rewarded)
        {

				CustomPlayerController controller = GameManager.gameManager.myCar.GetComponent<CustomPlayerController> ();
				// Turn-restriction signs stay armed, so they can penalise on every pass. Other
				// signs fire only once.
				if (!isTurnRestriction) {
						rewarded = true;
				}
					GameManager.gameManager.ignoredRule = true;
						
				if (GameManager.gameManager == null) {
						return;
				}

				if (!isTurnRestriction) {
						Damage ();
				} else if (myTurnDetector.isActive) {
				Damage ();
				}
				GameConstants.signaldemage ++;
				print ("taking signal damage");
				controller.noDamage = true;
			
				}
		}

	void Damage()
	{
		GameManager.gameManager.notificationTime = 5;
		if (!GameManager.gameManager.isFreeMode) { // if this is a free mdoe drive, then dont show -100
			P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.RoadSignsCoinsPenalty);
			GameManager.gameManager.totalCreditsDeducted += RALVENIXGameConstants.RoadSignsCoinsPenalty;
			if (P31Prefs.getInt (RALVENIXGameConstants.KEY_COINBALANCE) <= 0) {
					P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, 0);
			}
			// Messages are chosen in priority order: turn restriction, then do-not-pass, then no
			// U-turn, then any non-stop-sign (entry restricted), and finally the stop sign.
			if(isTurnRestriction)
			{
				UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty, "Turn restrictions not followed!");
			}
			else if(isDoNotPass)
			{
				UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty, "Overtaking not allowed on this road!");

			}
			else if(isNoUTurn)
			{
				UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty, "U-Turn not allowed here!");
			}
				else if(!isStopSign)
			{
				UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty, "Entry restricted on this road!");
			}
				else if(isStopSign)
				{
					UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty, "Road Sign not followed!");
					// Hides the stop sign's parent object after the penalty.
					transform.parent.gameObject.SetActive(false);
				}

			
		}
		// This sits outside the free-mode check, so instant game over also applies in free mode.
		if ( instantGameOver) {
			GameManager.gameManager.currentDamage = 0;
		}


		UIManager.ui.UpdateDamage ();

		if(GameManager.gameManager.currentDamage <=0 )
		{
			if (!GameConstants.isReviveOn) {
				GameManager.gameManager.currentGameState = GameManager.AllGameStates.GAMELOSE;
				print ("death from here");
			}
		}
	}	
    void OnTriggerExit (Collider col)
    {

        if (col.gameObject.tag == "Car" && isTrigger)
        {
            transform.parent.GetComponent<OneWay> ().isTriggered = false;
        }
		// For the parent collider, leaving clears its own flag so the next approach is judged
		// afresh.
		if (col.gameObject.tag == "Car" && !isTrigger)
        {
			isTriggered = false;
        }
		

    }
}
