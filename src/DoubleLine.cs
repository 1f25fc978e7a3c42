/*
 * Penalises the car for crossing a double line. On a "Car" entry it flags the rule as ignored,
 * increments the signal damage counter and refreshes the damage UI. Outside free mode it also
 * deducts the road-sign coin penalty and shows it.
 */
using UnityEngine;
using Prime31;

public class DoubleLine : MonoBehaviour
{
		bool damageDone;
		int damageCoolDown=2;
		public string msg1;
		public string msg2;
		string reason="Double line crossed!";
		private string[] texts = new string[]{ "Careful! You’ll ruin the car.",
		"Ouch! We could’ve gotten hurt." };
		void Start ()
		{
		if (GameManager.gameManager != null) {
			if (GameManager.gameManager.CompanionSelect.justin) {
					// With the Justin companion, both messages are the penalty reason. Otherwise
					// the first message is a random pick from texts.
					msg1= reason;
					msg2 = reason;
			} else {
				msg1 = texts[Random.Range(0, texts.Length)];
				msg2 = reason;
			}
			
		}
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnTriggerEnter (Collider col)
		{
				// damageDone is set only inside the non-free-mode branch. In free mode, every
				// entry therefore counts damage again.
				if (col.gameObject.tag == "Car" && !damageDone) {
					GameManager.gameManager.ignoredRule = true;
					GameConstants.signaldemage ++;
				GameManager.gameManager.notificationTime = 5;
				if (UIManager.ui != null) {
					UIManager.ui.UpdateDamage ();
				}
				if (!GameManager.gameManager.isFreeMode) { // if this is a free mdoe drive, then dont show -100
					if (UIManager.ui != null) {
						UIManager.ui.ShowRewardPenaltyNotification(- RALVENIXGameConstants.RoadSignsCoinsPenalty,reason);
					}
					print ("duducted from double line " + col.gameObject.name + " this name " + gameObject.name);
					damageDone = true;
					// The balance can go negative before the clamp below. For example, a balance
					// of 60 with a penalty of 100 stores -40 and then resets to 0.
					// totalCreditsDeducted still adds the full penalty.
					P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, ScoreManager.GetCoinBalance () - RALVENIXGameConstants.RoadSignsCoinsPenalty);
					GameManager.gameManager.totalCreditsDeducted += RALVENIXGameConstants.RoadSignsCoinsPenalty;
					if (P31Prefs.getInt (RALVENIXGameConstants.KEY_COINBALANCE) <= 0) {
							P31Prefs.setInt (RALVENIXGameConstants.KEY_COINBALANCE, 0);
					}
				}
	
				}
		}
	/// <summary>
	/// Re-arms the one-shot penalty. It is not called from within this class.
	/// </summary>
	void ResetDamage()
	{
		damageDone = false;
	}
}
