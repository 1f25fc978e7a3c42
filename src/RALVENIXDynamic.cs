/*
 * Downloads one JSON settings document from RALVENIXGameConstants.dynamicDataLink and copies the
 * entries it recognizes into static fields of RALVENIXGameConstants. Awake keeps one surviving
 * instance. Start launches the LoadDynamicData coroutine, which waits for Caching.ready and gives
 * up when there is no network. Otherwise it waits for the request and then reads
 * "interstitial_timer" from "result" and the other keys from "result.extras". Each key is parsed
 * on its own, so one bad value leaves only its own field untouched. Fields change only after the
 * download completes, so code reading them earlier sees the previous values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Prime31;

/// <summary>
/// Kept alive across scene loads so the remote settings are fetched once per session; every value
/// it writes lands in the static fields of RALVENIXGameConstants, which keep their built-in
/// defaults when offline or when a key is absent or unparsable.
/// </summary>
public class RALVENIXDynamic : MonoBehaviour {
	
	/********************
	 * private members
    ********************/
	static RALVENIXDynamic instance;
	/********************
	 * public methods
    ********************/
	void Awake() 
	{
		// The first instance claims the static slot. Any later copy finds it filled and removes
		// itself, so the fetch belongs to the one surviving object.
		if (instance == null) 
		{
			// Without this the object and its running coroutine would be destroyed on the next
			// scene load, cutting off a download still in progress.
			DontDestroyOnLoad (gameObject);
			instance = this;
		} 
		else if (instance != this) 
		{
			// This destroys the whole GameObject holding the duplicate, not just this component,
			// so anything else attached to that object goes with it.
			Destroy (gameObject);
		}
	}
	// Use this for initialization
	void Start () 
	{
		// The coroutine is owned by this component. Destroying or disabling its GameObject stops
		// it, and the fields keep whatever had been assigned so far.
		StartCoroutine (LoadDynamicData ());
	}

	/// <summary>
	/// Returns no data: its only effects are assignments to RALVENIXGameConstants and possibly a
	/// coin credit. There is no retry, so a failed request or no network leaves the existing values
	/// for the rest of the session.
	/// </summary>
	IEnumerator LoadDynamicData()
	{
		//check for caching
		while (!Caching.ready) 
		{      
			// Yielding null re-checks once per frame until the cache system reports ready.
			yield return null;
		}

		//fetching data only if there is network
		if (Application.internetReachability != NetworkReachability.NotReachable) 
		{               
			//create an object                          
			WWW req = new WWW (RALVENIXGameConstants.dynamicDataLink);
						
			// Suspends until the download finishes or fails; this code sets no timeout. On success
			// req.error is null and req.text holds the body.
			yield return req;

			//checking for null   
			if(req.error == null)
			{
				// MiniJSON returns a JSON object as a Hashtable; text that is not a JSON object gives
				// null here.
				Hashtable reqData = MiniJSON.jsonDecode (req.text) as Hashtable;

				//reading the result object
				Hashtable result = reqData != null ? reqData ["result"] as Hashtable : null;
				// A document that is not a JSON object, or a missing or non-object "result", leaves
				// every setting at its current value.
				if(result != null)
				{
					// Each local is handed to int.TryParse as its out target. TryParse sets it to
					// 0 on failure, but a constant is assigned only when the parse succeeds, so a
					// failed parse never writes 0 into a setting.
					int newFreq = RALVENIXGameConstants.InterstitialTimer;
					int newCoinPack_1 = RALVENIXGameConstants.CoinPack_1;
					int newCoinPack_2 = RALVENIXGameConstants.CoinPack_2;
					int newCoinPack_3 = RALVENIXGameConstants.CoinPack_3;
					int newNissan_370z_coins = RALVENIXGameConstants.Nissan_370z_coins;
					int newFord_Mustang_coins = RALVENIXGameConstants.Ford_Mustang_1969_coins;
					int newRange_Rover_coins = RALVENIXGameConstants.Range_Rover_coins;
					int newZonvord_Wraith_coins = RALVENIXGameConstants.Zonvord_Wraith_coins;
					int newJeep_Wrangler_Rubicon_coins = RALVENIXGameConstants.Jeep_Wrangler_Rubicon_coins;
					int newAston_Martin_DB5_coins = RALVENIXGameConstants.Aston_Martin_DB5_coins;
					int newChevrolet_Pick_Up_coins = RALVENIXGameConstants.Chevrolet_Pick_Up_coins;
					int newNissan_GTR_coins = RALVENIXGameConstants.Nissan_GTR_coins;
					int newAudi_R8_coins = RALVENIXGameConstants.Audi_R8_coins;
					int newFerrari_458_coins = RALVENIXGameConstants.Ferrari_458_coins;
					int newHummer_H3_coins = RALVENIXGameConstants.Hummer_H3_coins;
					int newToyota_GT86_coins = RALVENIXGameConstants.Toyota_GT86_coins;
					int newDodge_Charger_Police_coins = RALVENIXGameConstants.Dodge_Charger_Police_coins;
					int newLamborghini_Gallardo_coins = RALVENIXGameConstants.Lamborghini_Gallardo_coins;
					int newMercedes_AMG_SLS_coins = RALVENIXGameConstants.Mercedes_AMG_SLS_coins;
					int newcolorsliderunlock_coins = RALVENIXGameConstants.colorsliderunlock_coins;
					int newDefault_coins = RALVENIXGameConstants.AdditionalGiveAwayCoins;
					int newRewardVideo_coins = RALVENIXGameConstants.RewardVideo_Coins;
					int newUnlockFreeDrive_coins = RALVENIXGameConstants.UnlockFreeDrive_Coins;
					int newIsInGameBannerOn = RALVENIXGameConstants.IsInGameBannerOn;
					int newunlockChallengesCoin = RALVENIXGameConstants.UnlockChallenges_Coins;
					int newreviveCoin = RALVENIXGameConstants.Revive_Coins;
					int newfreedriveCoinCollection = RALVENIXGameConstants.FreeDrive_Coin_Collection;
					int newFreeDriveCoinSpawn = RALVENIXGameConstants.FreeDrive_Coin_Spawn;
					int newFreeDriveDestructTime = RALVENIXGameConstants.FreeDrive_Destruct_Time;
					int newchallengestimerlevel_2 = RALVENIXGameConstants.Challenges_Timer_Level_2;
					int newchallengestimerlevel_5 = RALVENIXGameConstants.Challenges_Timer_Level_5;
					int newchallengestimerlevel_8 = RALVENIXGameConstants.Challenges_Timer_Level_8;
					int newchallengestimerlevel_12 = RALVENIXGameConstants.Challenges_Timer_Level_12;
					int newchallengestimerlevel_15 = RALVENIXGameConstants.Challenges_Timer_Level_15;
					int newchallengestimerlevel_18 = RALVENIXGameConstants.Challenges_Timer_Level_18;
					int newchallengestimerlevel_22 = RALVENIXGameConstants.Challenges_Timer_Level_22;
					int newchallengestimerlevel_24 = RALVENIXGameConstants.Challenges_Timer_Level_24;
					int newminimumspeedlevel_4 = RALVENIXGameConstants.Minimum_Speed_Level_4;
					int newminimumspeedlevel_9 = RALVENIXGameConstants.Minimum_Speed_Level_9;
					int newminimumspeedlevel_14 = RALVENIXGameConstants.Minimum_Speed_Level_14;
					int newminimumspeedlevel_19 = RALVENIXGameConstants.Minimum_Speed_Level_19;
					int newminimumspeedlevel_23 = RALVENIXGameConstants.Minimum_Speed_Level_23;

					//interstitial frequency
					if(result ["interstitial_timer"]!= null)
					{
						// Unlike the extras below, this key is null-checked before ToString,
						// because calling ToString on a missing key would throw. The value's text
						// must be a plain integer. "30" or a number rendered as 30 parses, while
						// text such as "30.5" fails and keeps the old timer.
						bool isIntTimer = int.TryParse (result ["interstitial_timer"].ToString ().Trim (), out newFreq);
						if (isIntTimer) {
							RALVENIXGameConstants.InterstitialTimer = newFreq;
						}
					}
						
					//reading the extras object
					Hashtable extras = result ["extras"] as Hashtable;
					// A missing or non-object "extras" skips every key below, but an interstitial
					// timer already applied stays applied.
					if(extras != null)
					{
						//coin pack 1
						bool coinPack_1 = int.TryParse (Convert.ToString (extras ["coin_pack_1"]).Trim(), out newCoinPack_1);
						// Negative numbers parse too and are stored as given; no range is enforced
						// on any of these values.
						if(coinPack_1){ RALVENIXGameConstants.CoinPack_1 = newCoinPack_1;}

						//coin pack 2
						bool coinPack_2 = int.TryParse (Convert.ToString (extras ["coin_pack_2"]).Trim(), out newCoinPack_2);
						if(coinPack_2){ RALVENIXGameConstants.CoinPack_2 = newCoinPack_2;}

						//coin pack 3
						bool coinPack3 = int.TryParse (Convert.ToString (extras ["coin_pack_3"]).Trim(), out newCoinPack_3);
						if(coinPack3){ RALVENIXGameConstants.CoinPack_3 = newCoinPack_3;}

						//Nissan_370z_coins
						bool Nissan_370z_coins = int.TryParse (Convert.ToString (extras ["Nissan_370z_coins"]).Trim(), out newNissan_370z_coins);
						if(Nissan_370z_coins){ RALVENIXGameConstants.Nissan_370z_coins = newNissan_370z_coins;}

						//Ford_Mustang_coins
						bool Ford_Mustang_coins = int.TryParse (Convert.ToString (extras ["Ford_Mustang_coins"]).Trim(), out newFord_Mustang_coins);
						// The JSON key and the field name differ here, so renaming either side
						// must keep this pairing.
						if(Ford_Mustang_coins){ RALVENIXGameConstants.Ford_Mustang_1969_coins = newFord_Mustang_coins;}

						//Range_Rover_coins
						bool Range_Rover_coins = int.TryParse (Convert.ToString (extras ["Range_Rover_coins"]).Trim(), out newRange_Rover_coins);
						if(Range_Rover_coins){ RALVENIXGameConstants.Range_Rover_coins = newRange_Rover_coins;}

						//Zonvord_Wraith_coins
						bool Zonvord_Wraith_coins = int.TryParse (Convert.ToString (extras ["Zonvord_Wraith_coins"]).Trim(), out newZonvord_Wraith_coins);
						if(Zonvord_Wraith_coins){ RALVENIXGameConstants.Zonvord_Wraith_coins = newZonvord_Wraith_coins;}

						//Jeep_Wrangler_Rubicon_coins
						bool Jeep_Wrangler_Rubicon_coins = int.TryParse (Convert.ToString (extras ["Jeep_Wrangler_Rubicon_coins"]).Trim(), out newJeep_Wrangler_Rubicon_coins);
						if(Jeep_Wrangler_Rubicon_coins){ RALVENIXGameConstants.Jeep_Wrangler_Rubicon_coins = newJeep_Wrangler_Rubicon_coins;}

						//Aston_Martin_DB5_coins
						bool Aston_Martin_DB5_coins = int.TryParse (Convert.ToString (extras ["Aston_Martin_DB5_coins"]).Trim(), out newAston_Martin_DB5_coins);
						if(Aston_Martin_DB5_coins){ RALVENIXGameConstants.Aston_Martin_DB5_coins = newAston_Martin_DB5_coins;}

						//Chevrolet_Pick_Up_coins
						bool Chevrolet_Pick_Up_coins = int.TryParse (Convert.ToString (extras ["Chevrolet_Pick_Up_coins"]).Trim(), out newChevrolet_Pick_Up_coins);
						if(Chevrolet_Pick_Up_coins){ RALVENIXGameConstants.Chevrolet_Pick_Up_coins = newChevrolet_Pick_Up_coins;}

						//Nissan_GTR_coins
						bool Nissan_GTR_coins = int.TryParse (Convert.ToString (extras ["Nissan_GTR_coins"]).Trim(), out newNissan_GTR_coins);
						if(Nissan_GTR_coins){ RALVENIXGameConstants.Nissan_GTR_coins = newNissan_GTR_coins;}

						//Audi_R8_coins
						bool Audi_R8_coins = int.TryParse (Convert.ToString (extras ["Audi_R8_coins"]).Trim(), out newAudi_R8_coins);
						if(Audi_R8_coins){ RALVENIXGameConstants.Audi_R8_coins = newAudi_R8_coins;}

						//Ferrari_458_coins
						bool Ferrari_458_coins = int.TryParse (Convert.ToString (extras ["Ferrari_458_coins"]).Trim(), out newFerrari_458_coins);
						if(Ferrari_458_coins){ RALVENIXGameConstants.Ferrari_458_coins = newFerrari_458_coins;}

						//Hummer_H3_coins
						bool Hummer_H3_coins = int.TryParse (Convert.ToString (extras ["Hummer_H3_coins"]).Trim(), out newHummer_H3_coins);
						if(Hummer_H3_coins){ RALVENIXGameConstants.Hummer_H3_coins = newHummer_H3_coins;}

						//Toyota_GT86_coins
						bool Toyota_GT86_coins = int.TryParse (Convert.ToString (extras ["Toyota_GT86_coins"]).Trim(), out newToyota_GT86_coins);
						if(Toyota_GT86_coins){ RALVENIXGameConstants.Toyota_GT86_coins = newToyota_GT86_coins;}

						//Dodge_Charger_Police_coins
						bool Dodge_Charger_Police_coins = int.TryParse (Convert.ToString (extras ["Dodge_Charger_Police_coins"]).Trim(), out newDodge_Charger_Police_coins);
						if(Dodge_Charger_Police_coins){ RALVENIXGameConstants.Dodge_Charger_Police_coins = newDodge_Charger_Police_coins;}

						//Lamborghini_Gallardo_coins
						bool Lamborghini_Gallardo_coins = int.TryParse (Convert.ToString (extras ["Lamborghini_Gallardo_coins"]).Trim(), out newLamborghini_Gallardo_coins);
						if(Lamborghini_Gallardo_coins){ RALVENIXGameConstants.Lamborghini_Gallardo_coins = newLamborghini_Gallardo_coins;}

						//Mercedes_AMG_SLS_coins
						bool Mercedes_AMG_SLS_coins = int.TryParse (Convert.ToString (extras ["Mercedes_AMG_SLS_coins"]).Trim(), out newMercedes_AMG_SLS_coins);
						if(Mercedes_AMG_SLS_coins){ RALVENIXGameConstants.Mercedes_AMG_SLS_coins = newMercedes_AMG_SLS_coins;}
						
						//colorsliderunlock_coins
						bool colorsliderunlock_coins = int.TryParse (Convert.ToString (extras ["colorsliderunlock_coins"]).Trim(), out newcolorsliderunlock_coins);
						if(colorsliderunlock_coins){ RALVENIXGameConstants.colorsliderunlock_coins = newcolorsliderunlock_coins;}

						//DefaultCoins_balance
						bool DefaultCoins_balance = int.TryParse (Convert.ToString (extras ["DefaultCoins_balance"]).Trim(), out newDefault_coins);
						// This setting can only grow within a session. With a current value of
						// 100, a remote 50 is ignored and a remote 200 replaces it. The comparison
						// is with the in-memory field, not with anything stored.
						if(DefaultCoins_balance ){ 
							if(RALVENIXGameConstants.AdditionalGiveAwayCoins < newDefault_coins)
							{
								RALVENIXGameConstants.AdditionalGiveAwayCoins = newDefault_coins;
								// The credit is granted only when the stored balance is zero or
								// below. For example, a balance of 0 and a new value of 200
								// becomes 200, and a balance of -5 becomes 195. A positive balance
								// gets nothing, though the field is still raised.
								if(P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE) <= 0)
								{
									// The balance is read again and the now-updated field is added
									// to it. PlayerPrefs.Save then flushes PlayerPrefs to storage
									// at once, instead of waiting for a normal quit.
									P31Prefs.setInt(RALVENIXGameConstants.KEY_COINBALANCE,P31Prefs.getInt(RALVENIXGameConstants.KEY_COINBALANCE)+RALVENIXGameConstants.AdditionalGiveAwayCoins);
									PlayerPrefs.Save();
								}
							}
						}

						//RewardVideo_coins
						bool RewardVideo_coins = int.TryParse (Convert.ToString (extras ["RewardVideo_coins"]).Trim(), out newRewardVideo_coins);
						if(RewardVideo_coins){ RALVENIXGameConstants.RewardVideo_Coins = newRewardVideo_coins;}

						//UnlockFreeDrive_coins
						bool UnlockFreeDrive_coins = int.TryParse (Convert.ToString (extras ["UnlockFreeDrive_coins"]).Trim(), out newUnlockFreeDrive_coins);
						if(UnlockFreeDrive_coins){ RALVENIXGameConstants.UnlockFreeDrive_Coins = newUnlockFreeDrive_coins;}

						//IsInGameBannerOn
						bool InGameBanner = int.TryParse (Convert.ToString (extras ["InGameBanner"]).Trim(), out newIsInGameBannerOn);
						// The key is "InGameBanner" while the field is IsInGameBannerOn. Any
						// integer is accepted, not just 0 or 1, so readers of the field decide
						// what non-zero values mean.
						if(InGameBanner){ RALVENIXGameConstants.IsInGameBannerOn = newIsInGameBannerOn;}

						//unlock_challenges_coins
						bool unlockChallengesCoin = int.TryParse (Convert.ToString (extras ["unlock_challenges_coins"]).Trim(), out newunlockChallengesCoin);
						// From here on the JSON keys are lower snake case while the field names
						// are mixed case. Each pairing is fixed only by these lines.
						if(unlockChallengesCoin){ RALVENIXGameConstants.UnlockChallenges_Coins = newunlockChallengesCoin;}
						//revive_coins
						bool reviveCoin = int.TryParse (Convert.ToString (extras ["revive_coins"]).Trim(), out newreviveCoin);
						if(reviveCoin){ RALVENIXGameConstants.Revive_Coins = newreviveCoin;}
						//freedrive_coin_collection
						bool freedriveCoinCollection = int.TryParse (Convert.ToString (extras ["freedrive_coin_collection"]).Trim(), out newfreedriveCoinCollection);
						if(freedriveCoinCollection){ RALVENIXGameConstants.FreeDrive_Coin_Collection = newfreedriveCoinCollection;}
						//FreeDrive_Destruct_Time
						bool FreeDriveDestructTime = int.TryParse (Convert.ToString (extras ["freedrive_destruct_time"]).Trim(), out newFreeDriveDestructTime);
						// Destruct time is read before coin spawn, though the two are independent
						// and their order has no effect.
						if(FreeDriveDestructTime){ RALVENIXGameConstants.FreeDrive_Destruct_Time = newFreeDriveDestructTime;}
						//FreeDrive_Coin_Spawn
						bool FreeDriveCoinSpawn = int.TryParse (Convert.ToString (extras ["free_drive_coin_spawn"]).Trim(), out newFreeDriveCoinSpawn);
						if(FreeDriveCoinSpawn){ RALVENIXGameConstants.FreeDrive_Coin_Spawn = newFreeDriveCoinSpawn;}

						//challengestimerlevel_2
						bool challengestimerlevel_2 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_2"]).Trim(), out newchallengestimerlevel_2);
						if(challengestimerlevel_2){ 
							// Only the challenge timers and minimum speeds are logged, once per
							// successful parse, which makes them visible when checking a
							// downloaded document.
							Debug.Log("challengestimerlevel_2 "+newchallengestimerlevel_2);
							RALVENIXGameConstants.Challenges_Timer_Level_2 = newchallengestimerlevel_2;}

						//challengestimerlevel_5
						bool challengestimerlevel_5 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_5"]).Trim(), out newchallengestimerlevel_5);
						if(challengestimerlevel_5){ 
							Debug.Log("challengestimerlevel_5 "+newchallengestimerlevel_5);
							RALVENIXGameConstants.Challenges_Timer_Level_5 = newchallengestimerlevel_5;}

						//challengestimerlevel_8
						bool challengestimerlevel_8 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_8"]).Trim(), out newchallengestimerlevel_8);
						if(challengestimerlevel_8){ 
							Debug.Log("challengestimerlevel_8 "+newchallengestimerlevel_8);
							RALVENIXGameConstants.Challenges_Timer_Level_8 = newchallengestimerlevel_8;}

						//challengestimerlevel_12
						bool challengestimerlevel_12 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_12"]).Trim(), out newchallengestimerlevel_12);
						if(challengestimerlevel_12){
							Debug.Log("challengestimerlevel_12 "+newchallengestimerlevel_12);
							// Each level number appears three times: in the JSON key, the local
							// and the field. Adding a level means adding a field, a seeded local
							// and a parse block like this one.
							RALVENIXGameConstants.Challenges_Timer_Level_12 = newchallengestimerlevel_12;
						}

						//challengestimerlevel_15
						bool challengestimerlevel_15 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_15"]).Trim(), out newchallengestimerlevel_15);
						if(challengestimerlevel_15){ 
							Debug.Log("challengestimerlevel_15 "+newchallengestimerlevel_15);
							RALVENIXGameConstants.Challenges_Timer_Level_15 = newchallengestimerlevel_15;
						}

						//challengestimerlevel_18
						bool challengestimerlevel_18 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_18"]).Trim(), out newchallengestimerlevel_18);
						if(challengestimerlevel_18){ 
							Debug.Log("challengestimerlevel_18 "+newchallengestimerlevel_18);
							RALVENIXGameConstants.Challenges_Timer_Level_18 = newchallengestimerlevel_18;
						}

						//challengestimerlevel_22
						bool challengestimerlevel_22 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_22"]).Trim(), out newchallengestimerlevel_22);
						if(challengestimerlevel_22){ 
							Debug.Log("challengestimerlevel_22 "+newchallengestimerlevel_22);
							RALVENIXGameConstants.Challenges_Timer_Level_22 = newchallengestimerlevel_22;
						}

						//challengestimerlevel_24
						bool challengestimerlevel_24 = int.TryParse (Convert.ToString (extras ["challenges_timer_level_24"]).Trim(), out newchallengestimerlevel_24);
						if(challengestimerlevel_24){ 
							Debug.Log("challengestimerlevel_24 "+newchallengestimerlevel_24);
							RALVENIXGameConstants.Challenges_Timer_Level_24 = newchallengestimerlevel_24;
						}

						//minimumspeedlevel_4
						bool minimumspeedlevel_4 = int.TryParse (Convert.ToString (extras ["minimum_speed_level_4"]).Trim(), out newminimumspeedlevel_4);
						if(minimumspeedlevel_4){ 
							Debug.Log("minimumspeedlevel_4 "+newminimumspeedlevel_4);
							// Minimum speeds follow the same per-key rule: one bad entry keeps
							// only its own level's default.
							RALVENIXGameConstants.Minimum_Speed_Level_4 = newminimumspeedlevel_4;}

						//minimumspeedlevel_9
						bool minimumspeedlevel_9 = int.TryParse (Convert.ToString (extras ["minimum_speed_level_9"]).Trim(), out newminimumspeedlevel_9);
						if(minimumspeedlevel_9){ 
							Debug.Log("minimumspeedlevel_9 "+newminimumspeedlevel_9);
							RALVENIXGameConstants.Minimum_Speed_Level_9 = newminimumspeedlevel_9;}

						//minimumspeedlevel_14
						bool minimumspeedlevel_14 = int.TryParse (Convert.ToString (extras ["minimum_speed_level_14"]).Trim(), out newminimumspeedlevel_14);
						if(minimumspeedlevel_14){ 
							Debug.Log("minimumspeedlevel_14 "+newminimumspeedlevel_14);
							RALVENIXGameConstants.Minimum_Speed_Level_14 = newminimumspeedlevel_14;}

						//minimumspeedlevel_19
						bool minimumspeedlevel_19 = int.TryParse (Convert.ToString (extras ["minimum_speed_level_19"]).Trim(), out newminimumspeedlevel_19);
						if(minimumspeedlevel_19){ 
							Debug.Log("minimumspeedlevel_19 "+newminimumspeedlevel_19);
							RALVENIXGameConstants.Minimum_Speed_Level_19 = newminimumspeedlevel_19;}

						//minimumspeedlevel_23
						bool minimumspeedlevel_23 = int.TryParse (Convert.ToString (extras ["minimum_speed_level_23"]).Trim(), out newminimumspeedlevel_23);
						if(minimumspeedlevel_23){
							Debug.Log("minimumspeedlevel_23 "+newminimumspeedlevel_23);
							RALVENIXGameConstants.Minimum_Speed_Level_23 = newminimumspeedlevel_23;}

						//city_driving_dynamic_level_data_url
						string cityDrivingDynamicDataURL = extras ["city_driving_dynamic_level_data_url"] as string;
						// Any string value is taken as is, with no check that it is a well-formed
						// URL. A non-string value, such as a number, becomes null through "as
						// string" and keeps the current URL.
						if(cityDrivingDynamicDataURL != null){ 
							RALVENIXGameConstants.CityDrivingDynamicLevelDataURL = cityDrivingDynamicDataURL;}

						//challenge_dynamic_level_data_url
						string challengeDynamicDataURL = extras ["challenge_dynamic_level_data_url"] as string;
						if(challengeDynamicDataURL != null){ 
							// These URL fields are only stored here; this class does not fetch
							// from them.
							RALVENIXGameConstants.ChallengeDynamicLevelDataURL = challengeDynamicDataURL;}

					}//extra object catch

				}//result object catch

			}//no error
			else
			{
				//printing error
				Debug.Log(req.error);	
			}//error catch
			// Releases the request's resources on both the success and the error path. When the
			// network is unreachable, no request was created, so there is nothing to dispose.
			req.Dispose ();

		}//network reachable
	}

	// Update is called once per frame
	void Update () 
	{

	}
}//class
