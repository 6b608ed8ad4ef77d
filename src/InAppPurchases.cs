using System.Collections.Generic;
using UnityEngine;

// Asks the app store for the game's products and keeps those that are paid for.
public class InAppPurchases : MonoBehaviour {

	public const string allDecoration = "all_decoration";
	public const string allLevels = "all_levels";
	public const string fullVersion = "full_version";
	public const string removeAds = "remove_ads";
	public List<string> boughtProducts = new List<string> ();

	private static InAppPurchases instance;
	public static InAppPurchases Instance
	{
		get
		{
			if (instance == null) {
				instance = FindObjectOfType<InAppPurchases> ();
			}
			return instance;
		}
	}

	public void purchaseAllDecoration()
	{
		Purchase (allDecoration);
	}

	public void purchaseAllLevels()
	{
		Purchase (allLevels);
	}

	public void purchaseFullVersion()
	{
		Purchase (fullVersion);
	}

	public void purchaseRemoveAds()
	{
		Purchase (removeAds);
	}

	public void RestorePurchases()
	{
		foreach (string product in AppStore.Restore ()) {
			Bought (product);
		}
	}

	void Purchase(string product)
	{
		if (AppStore.Purchase (product)) {
			Bought (product);
		} else {
			Debug.Log ("Purchase not paid, nothing bought: " + product);
		}
	}

	void Bought(string product)
	{
		if (!boughtProducts.Contains (product)) {
			boughtProducts.Add (product);
		}
	}
}
