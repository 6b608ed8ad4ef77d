/*
 * Runs a store popup. On start, flags on GameManager decide which of two buttons to show. A
 * timer-triggered call hides both buttons and shows the unlock timer instead. Each purchase button
 * calls InAppPurchases and plays a click. Closing plays a reverse scale transition, then pops the
 * menu half a second later. Disabling clears both GameManager flags, so the next opening starts
 * from the default button state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Store : BaseMenu {
	public GameObject getItFreeBtn;
	public GameObject adsFreeBtn;
	public Text itemUnlockTimer;
	public Text timerLabel;
	private static Store instance;
	private Store() {
	}

	void Start() 
	{
		if (GameManager.Instance.storeBtnClicked == false) {
			getItFreeBtn.SetActive (true);
			adsFreeBtn.SetActive (false);
		} else {
			getItFreeBtn.SetActive (false);
			adsFreeBtn.SetActive (true);
		}
		// This check runs after the button choice above, so a timer-triggered opening overrides
		// whichever button was picked.
		if (GameManager.Instance.timerLevelStoreCall == true) {
			adsFreeBtn.SetActive (false);
			getItFreeBtn.SetActive (false);
			itemUnlockTimer.gameObject.SetActive (true);
			timerLabel.gameObject.SetActive(true);
		}
	}

	public static Store Instance
	{
		get
		{
			// Lazy lookup in the scene. If no Store exists, this returns null and repeats the
			// search on the next access.
			if(instance == null)
			{
				instance = GameObject.FindObjectOfType<Store>();
			}
			return Store.instance;
		}
	}

	void Update () {
	
	}

	public void CloseBtnCallBack()
	{
		transform.GetChild (0).GetComponent<TransitionScale>().playReverse();
		// The delay lets the reverse transition on child 0 play before the menu is popped. The
		// method is named by string, so renaming PopStoreMenu breaks this call without a compile
		// error.
		Invoke ("PopStoreMenu", 0.5f);
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	private void PopStoreMenu()
	{
		MenuManager.Instance.PopMenu();
	}

	public void UnlockItemsCallBack()
	{
		InAppPurchases.Instance.purchaseAllDecoration ();
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	public void UnlockLevelsCallBack()
	{
		InAppPurchases.Instance.purchaseAllLevels ();
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	public void UnlockEverthingsCallBack()
	{
		InAppPurchases.Instance.purchaseFullVersion ();
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	public void RemoveAdsCallBack()
	{
		InAppPurchases.Instance.purchaseRemoveAds ();
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	public void RestoreBtnCallBack()
	{
		InAppPurchases.Instance.RestorePurchases ();
		SoundManager.Instance.Play_OneShot (SoundManager.Instance.click);
	}

	public void GetItForFreeBtnCallback()
	{
		// The menu is popped right after the interstitial request, not after the ad finishes.
		ConsoliAds.Instance.ShowInterstitial (0);
		MenuManager.Instance.PopMenu ();
	}

	void OnDisable()
	{
		GameManager.Instance.storeBtnClicked = false;
		GameManager.Instance.timerLevelStoreCall = false;
	}
}
