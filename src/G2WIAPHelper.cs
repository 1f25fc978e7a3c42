/*
 * Keeps one billing helper alive across scenes, starts in-app billing, and once billing is
 * reported supported, fetches store product data to refresh the displayed prices. Awake keeps a
 * single instance, and OnEnable and OnDisable attach and detach the billing event handlers. Start
 * calls init, whose supported event triggers QueryProducts. The query callback maps each returned
 * product ID to a fixed slot in a new 19-entry price array and, for car products, to a slot in
 * IAP_ProductID, then copies the price into a matching RALVENIXGameConstants field. DynamicPrices
 * and IAP_ProductID are static, so other code reads them directly.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Prime31;

public class G2WIAPHelper : MonoBehaviour
{
	private static G2WIAPHelper instance;
	/// <summary>
	/// Default price strings shown until a successful store query replaces the whole array; indices
	/// 0 to 18 match the slots QueryProducts fills.
	/// </summary>
	public static string[] DynamicPrices = { "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$0.99", "$1.99", "$2.99" };
	/// <summary>
	/// Prefixed to most fetched price strings; while it is empty, the store's price text is used
	/// unchanged.
	/// </summary>
	public static string currencycode = string.Empty;
	/// <summary>
	/// Car product identifiers at indices 0 to 14; QueryProducts overwrites a slot with the store
	/// ID that matched its case.
	/// </summary>
	public static string[] IAP_ProductID = { "car1", "car2", "car3", "car4", "car5", "car6", "car7", "car8", "car9", "car10", "car11", "car12", "car13", "car14", "car15" };

	void Awake ()
	{
		// A second copy destroys itself, for example when the scene holding it loads again, so
		// only the first instance stays subscribed to billing events.
		if (instance != null) {
			Destroy (this.gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (this.gameObject);
	}

	void OnEnable ()
	{
		// Handlers are removed in OnDisable, so a disabled or destroyed object stops receiving
		// billing events.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
	}

	void OnDisable ()
	{
		// Remove all event handlers
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
	}


	/// <summary>
	/// OnEnable runs before Start, so the handlers are already attached when init can raise its
	/// events.
	/// </summary>
	void Start ()
	{
		// Prepare In App Billing with your public key from the dev console
		GoogleIAB.init ("YOUR_GOOGLE_PLAY_PUBLIC_KEY");
	}

	#region Prime31_IAB_CallBacks

	void billingSupportedEvent ()
	{
		Debug.Log ("billingSupportedEvent");
		// Products are queried only after billing is confirmed supported.
		QueryProducts ();
	}


	void QueryProducts ()
	{
		// The switch below recognizes only the product IDs it lists, and any returned product with
		// another ID is logged but not stored.
		string[] skus = {
			RALVENIXGameConstants.IAP_PACK_1, RALVENIXGameConstants.IAP_PACK_2, RALVENIXGameConstants.IAP_PACK_3, RALVENIXGameConstants.IAP_Combo_MegaPack ,RALVENIXGameConstants.IAP_Dodge_Charger_Police, RALVENIXGameConstants.IAP_Lamborghini_Gallardo,  RALVENIXGameConstants.IAP_Mercedes_AMG_SLS
		};

		// The same array is passed for both ID parameters, and the callback runs later, once the
		// store answers.
		Prime31.IAP.requestProductData (skus, skus, (List<Prime31.IAPProduct> productList) => {
			Prime31.Utils.logObject (productList);

			if (productList != null) {
				Debug.Log ("Products List Count: " + productList.Count);
				// Built fresh on each answer, so slots whose product is missing from the list stay
				// null instead of keeping the defaults, because the whole array replaces
				// DynamicPrices.
				string[] _dynamicPrice = new string[19];

				for (int i = 0; i < productList.Count; i++ ) {
					// From the fifth case on, each case writes the IAP_ProductID slot four below
					// its price slot; for example, the product stored at price slot 9 also writes
					// IAP_ProductID[5].
					switch (productList [i].productId) {
					case "com.ralnovan.pf3d.coinpack1":
						_dynamicPrice [0] = currencycode + productList [i].price;
						break;
					case "com.ralnovan.pf3d.coinpack2":
						_dynamicPrice [1] = currencycode + productList [i].price;
						break;
					case "com.ralnovan.pf3d.coinpack3":
						_dynamicPrice [2] = currencycode + productList [i].price;
						break;
					case "com.ralnovan.pf3d.combo":
						_dynamicPrice [3] = currencycode + productList [i].price;
						break;
					case "com.ralnovan.zotye_e200":
						_dynamicPrice [4] = currencycode + productList [i].price;
						IAP_ProductID [0] = productList [i].productId;
						break;
					case "com.ralnovan.ford_mustang":
						_dynamicPrice [5] = productList [i].price;
						IAP_ProductID [1] = productList [i].productId;
						RALVENIXGameConstants.Ford_Mustang_IAP = _dynamicPrice [5];
						break;
					case "com.ralnovan.zonvord_wraith":
						_dynamicPrice [6] = currencycode + productList [i].price;
						IAP_ProductID [2] = productList [i].productId;
						RALVENIXGameConstants.Zonvord_Wraith_IAP = _dynamicPrice [6];
						break;
					case "com.ralnovan.jeep_compass":
						_dynamicPrice [7] = currencycode + productList [i].price;
						IAP_ProductID [3] = productList [i].productId;
						RALVENIXGameConstants.Jeep_Compass_IAP = _dynamicPrice [7];
						break;
					case "com.ralnovan.dodge_charger":
						_dynamicPrice [8] = currencycode + productList [i].price;
						IAP_ProductID [4] = productList [i].productId;
						RALVENIXGameConstants.Dodge_Charger_IAP = _dynamicPrice [8];
						break;
					case "com.ralnovan.mclaren_mp4":
						_dynamicPrice [9] = currencycode + productList [i].price;
						IAP_ProductID [5] = productList [i].productId;
						RALVENIXGameConstants.Mclaren_MP4_IAP = _dynamicPrice [9];
						break;

					case "com.ralnovan.kahn_wb_12_vengeance":
						_dynamicPrice [10] = currencycode + productList [i].price;
						IAP_ProductID [6] = productList [i].productId;
						RALVENIXGameConstants.Kahn_WB_12_Vengeance_IAP = _dynamicPrice [10];
						break;

					case "com.ralnovan.gmc_yukov":
						_dynamicPrice [11] = currencycode + productList [i].price;
						IAP_ProductID [7] = productList [i].productId;
						RALVENIXGameConstants.GMC_Yukov_IAP = _dynamicPrice [11];
						break;

					case "com.ralnovan.koenigsegg_agera_r":
						_dynamicPrice [12] = currencycode + productList [i].price;
						IAP_ProductID [8] = productList [i].productId;
						RALVENIXGameConstants.Koenigsegg_Agera_R_IAP = _dynamicPrice [12];
						break;
					case "com.ralnovan.raptor":
						_dynamicPrice [13] = currencycode + productList [i].price;
						IAP_ProductID [9] = productList [i].productId;
						RALVENIXGameConstants.Raptor_IAP = _dynamicPrice [13];
						break;
					case "com.ralnovan.bmw_m6_gt3":
						_dynamicPrice [14] = currencycode + productList [i].price;
						IAP_ProductID [10] = productList [i].productId;
						RALVENIXGameConstants.Bmw_M6_GT3_IAP = _dynamicPrice [14];
						break;
					case "com.ralnovan.aston_martin_db11":
						_dynamicPrice [15] = currencycode + productList [i].price;
						IAP_ProductID [11] = productList [i].productId;
						RALVENIXGameConstants.Aston_Martin_DB11_IAP = _dynamicPrice [15];
						break;
					case "com.ralnovan.pf3d.dodge_charger_police":
						_dynamicPrice [16] = currencycode + productList [i].price;
						IAP_ProductID [12] = productList [i].productId;
						RALVENIXGameConstants.Dodge_Charger_Police_IAP = _dynamicPrice [16];
						break;
					case "com.ralnovan.pf3d.lamborghini_gallardo":
						_dynamicPrice [17] = currencycode + productList [i].price;
						IAP_ProductID [13] = productList [i].productId;
						RALVENIXGameConstants.Lamborghini_Gallardo_IAP = _dynamicPrice [17];
						break;
					case "com.ralnovan.pf3d.mercedes_amg_sls":
						_dynamicPrice [18] = currencycode + productList [i].price;
						IAP_ProductID [14] = productList [i].productId;
						RALVENIXGameConstants.Mercedes_AMG_SLS_IAP = _dynamicPrice [18];
						break;
					}

					// The loop index is appended directly after the price in this log text.
					Debug.Log ("Product name :  " + productList [i].title + " Product ID : " + productList [i].productId + " Product price : " + productList [i].price + i);
				}
				// Assigned only after the loop, so readers see either the old array or the fully
				// built new one.
				DynamicPrices = _dynamicPrice;

			} else {
				// With a null list, DynamicPrices keeps its previous values.
				Debug.Log ("Product List Null!");
			}
		});

	}

	void billingNotSupportedEvent (string error)
	{
		// The error is only logged, with no retry, so prices remain the defaults.
		Debug.Log ("billingNotSupportedEvent: " + error);
	}

	#endregion

	void Update ()
	{
	}
}
