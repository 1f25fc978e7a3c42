using System;
using UnityEngine;

/// <summary>
/// One car of the catalogue in CarProperties.
/// </summary>
[Serializable]
public class _CarProperties
{
	// The prefab name in Resources/CarsPrefab/.
	public string _CarName;
	public int _CarNumbInGarage;
	public bool _IsCarUnlocked;
	public bool _UnlockByCoin;
	public bool _UnlockByIAP;
	// Health bars, 0 to 6.
	public int _Health;
	// Top speed in mph.
	public int _Speed;
	public Color[] _PalleteColor;
	// Null when the car is not sold by purchase.
	public string _IAP_id;

	/// <summary>
	/// The car's price in coins, as the settings hold it (the remote settings may change it).
	/// </summary>
	public int CoinValue {
		get {
			switch (_CarName) {
			case "Nissan_370z":
				return RALVENIXGameConstants.Nissan_370z_coins;
			case "Ford_Mustang_1969":
				return RALVENIXGameConstants.Ford_Mustang_1969_coins;
			case "Range_Rover":
				return RALVENIXGameConstants.Range_Rover_coins;
			case "Zonvord_Wraith":
				return RALVENIXGameConstants.Zonvord_Wraith_coins;
			case "Jeep_Wrangler_Rubicon":
				return RALVENIXGameConstants.Jeep_Wrangler_Rubicon_coins;
			case "Aston_Martin_DB5":
				return RALVENIXGameConstants.Aston_Martin_DB5_coins;
			case "Chevrolet_Pick_Up":
				return RALVENIXGameConstants.Chevrolet_Pick_Up_coins;
			case "Nissan_GTR":
				return RALVENIXGameConstants.Nissan_GTR_coins;
			case "Audi_R8":
				return RALVENIXGameConstants.Audi_R8_coins;
			case "Ferrari_458":
				return RALVENIXGameConstants.Ferrari_458_coins;
			case "Hummer_H3":
				return RALVENIXGameConstants.Hummer_H3_coins;
			case "Toyota_GT86":
				return RALVENIXGameConstants.Toyota_GT86_coins;
			case "Dodge_Charger_Police":
				return RALVENIXGameConstants.Dodge_Charger_Police_coins;
			case "Lamborghini_Gallardo":
				return RALVENIXGameConstants.Lamborghini_Gallardo_coins;
			default:
				return RALVENIXGameConstants.Mercedes_AMG_SLS_coins;
			}
		}
	}
}
