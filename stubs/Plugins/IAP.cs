// Stand-in for Prime31's IAP: billing that answers unpaid (a test may let one purchase succeed).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class IAP
	{
		// Test hook: set only by a test; the next purchase then succeeds, and the flag clears.
		public static bool succeedNextPurchase;

		public static List<GooglePurchase> androidPurchasedItems = new List<GooglePurchase>();

		public static void requestProductData(string[] iosProductIdentifiers, string[] androidSkus, Action<List<IAPProduct>> completionHandler)
		{
			Debug.Log("IAP: requestProductData (no store)");
			completionHandler(null);
		}

		public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			Purchase(productId, completionHandler);
		}

		public static void purchaseNonconsumableProduct(string productId, Action<bool, string> completionHandler)
		{
			Purchase(productId, completionHandler);
		}

		public static void restoreCompletedTransactions(Action<string> completionHandler)
		{
			Debug.Log("IAP: restoreCompletedTransactions (nothing to restore)");
		}

		static void Purchase(string productId, Action<bool, string> completionHandler)
		{
			Debug.Log("IAP: purchase " + productId);
			if (succeedNextPurchase)
			{
				succeedNextPurchase = false;
				completionHandler(true, null);
			}
			else
			{
				completionHandler(false, "Billing is not available");
			}
		}
	}
}
