/*
 * Lists the purchasable car buttons.
 */
using UnityEngine;

public class PurchaseButtons : MonoBehaviour {
	public enum allPurchasableCars
	{
		pinkLambo,porsche,miniTruck,combo,cadillac,merc,camero,nissan_gtr,aston_martin_db5,chev_s10,hummer,shelby_kr_pro,silvia_s13r,bmw_gt3,r8,range_rover,ferrari_458,mc_laren,agera, Dodge_charger
	}
	public allPurchasableCars myType;
	public bool isRateUsButton;
	// Use this for initialization
	void OnEnable () {

		// On enable, the pinkLambo button hides itself whenever the dynamic rate-us flag is on.
		// Buttons of other types do nothing here.
		if (myType == allPurchasableCars.pinkLambo) {
			print ("lambo rate status " + GameConstants.dynamic_rateus);
			if (GameConstants.dynamic_rateus) {
					print ("there");
				gameObject.SetActive (false);
			}
		}
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
