/*
 * Judges blinker use at a crossroads made of several sub-triggers under one parent BlinkerReward.
 * While that reward is inactive, the trigger the car enters marks itself as the entry side. Once
 * it is active, the trigger checks the car's blinkers against the neighbour that was entered. A
 * left blinker after entering from rightSide, or a right blinker after leftSide, earns coins and
 * an achievement. No blinker after straightSide is neutral. Anything else costs coins outside free
 * mode.
 */
using UnityEngine;

public class TurnSubColliders : MonoBehaviour
{
	public TurnSubColliders leftSide;
	public TurnSubColliders rightSide;
	public TurnSubColliders straightSide;

	public bool enterFromThisSide;

	BlinkerReward rewardCol;

	string reason = "Use correct blinkers at cross roads!";
	string reason2 = "Blinkers used correctly!";

	// Use this for initialization
	void Start ()
	{
		// Each sub-collider needs a parent holding BlinkerReward, or rewardCol stays null and
		// OnTriggerEnter throws.
		rewardCol = transform.parent.GetComponent<BlinkerReward> ();
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Car") {


			if (!rewardCol.isActive && rewardCol != null) {
				// This flag is never reset in this class, so an entry side set on one pass stays
				// set for later ones.
				enterFromThisSide = true;

			} else {
				if (rewardCol.myCar.isLeftBlinkerOn && rightSide.enterFromThisSide) {
					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Quick_Learner);
					print ("Correct left");
					Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,ScoreManager.GetCoinBalance()+RALVENIXGameConstants.BlinkersCoinsReward );
					UIManager.ui.ShowRewardPenaltyNotification (RALVENIXGameConstants.BlinkersCoinsReward, reason2);
					GameManager.gameManager.totalCreditsEarned += RALVENIXGameConstants.BlinkersCoinsReward;

				} else if (rewardCol.myCar.isRightBlinkerOn && leftSide.enterFromThisSide) {
					GameServicesHelper.UnlockAchievements (RALVENIXGameConstants.ACH_Quick_Learner);
					print ("Correct right");

					Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,ScoreManager.GetCoinBalance()+RALVENIXGameConstants.BlinkersCoinsReward );
					UIManager.ui.ShowRewardPenaltyNotification (RALVENIXGameConstants.BlinkersCoinsReward, reason2);
					GameManager.gameManager.totalCreditsEarned += RALVENIXGameConstants.BlinkersCoinsReward;
				} else if ((!rewardCol.myCar.isLeftBlinkerOn && !rewardCol.myCar.isRightBlinkerOn )
					&& straightSide.enterFromThisSide) {
					
				} else {
					if (!GameManager.gameManager.isFreeMode) {
						print ("wrong indicator damn");

						Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,ScoreManager.GetCoinBalance()- RALVENIXGameConstants.BlinkersCoinsPenalty );
						// Brings a negative balance back to zero.
						if (Prime31.P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE ) <= 0)
							Prime31.P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE ,0);

						GameManager.gameManager.totalCreditsDeducted +=  RALVENIXGameConstants.BlinkersCoinsPenalty;

						UIManager.ui.ShowRewardPenaltyNotification (-RALVENIXGameConstants.BlinkersCoinsPenalty, reason);
					}
				}
			}
		}
	}
}
