/*
 * Buys or restores store products through AppStoreBilling and grants each success by its index in
 * purchaseIDController. The only reward is at index 0, which stores RemoveAds = 1 in PlayerPrefs
 * and saves it.
 */
using UnityEngine;

/// <summary>
/// Buys and restores products through the app store's billing. Item 0 removes the ads.
/// </summary>
public class MyIAPManager : MonoBehaviour {

	public class PurchaseIDController {
		public string purchaseID;
	}

	public static PurchaseIDController[] purchaseIDController = { new PurchaseIDController { purchaseID = "remove_ads" } };

	public void BuyProductID (string productId, int index) {
		if (AppStoreBilling.Buy (productId)) {
			Grant (index);
		} else {
			Debug.Log ("Purchase failed: " + productId);
		}
	}

	public void RestorePurchases () {
		var owned = AppStoreBilling.Restore ();
		for (int i = 0; i < purchaseIDController.Length; i++) {
			// Each listed product that the store reports as owned is granted by its own index, so
			// restoring twice grants twice, which is harmless.
			if (owned.Contains (purchaseIDController [i].purchaseID))
				Grant (i);
		}
	}

	void Grant (int index) {
		// Any other index is accepted but grants nothing.
		if (index == 0) {
			PlayerPrefs.SetInt ("RemoveAds", 1);
			PlayerPrefs.Save ();
		}
	}
}
