/*
 * Keeps a single persistent store component that initializes the Soomla store with appStoreAssets
 * and listens for purchase events. The buy methods only request purchases by item id. When an item
 * is purchased, the handler unlocks the matching feature on whichever scene object is present
 * through SendMessage, then reruns every check method. The checks read item balances and resend
 * unlocks for anything already owned.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;


public class appStoreManager : MonoBehaviour {

	private static appStoreManager instance = null;

	void Awake ()
	{
		// The first instance survives scene loads; any later copy destroys itself.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
			Destroy (this);
		}
	}

	// Use this for initialization
	void Start ()
	{	
		SoomlaStore.Initialize (new appStoreAssets());		
		StoreEvents.OnItemPurchased += onItemPurchased;
		StoreEvents.OnMarketPurchase += onMarketPurchase;
	}

	public void onMarketPurchase(PurchasableVirtualItem pvi, string purchaseToken, Dictionary<string, string> dataB){

		checkAllWeapons ();
		checkAllPlanes ();

	}

	public void restoreCompras(){
		SoomlaStore.RestoreTransactions ();
	}

	public void onItemPurchased(PurchasableVirtualItem pvi, string payload){

		// Any name matching no case falls through to the checks below.
		switch (pvi.Name) {
		case "all_weps":
			GameObject allW = GameObject.Find("mainBackgP");
			if(allW!=null){
				allW.GetComponent("hangarState").SendMessage("allWepsBuy");
			}
			break;
		
		case "all_planes":
			GameObject allP = GameObject.Find("mainBackgP");
			if(allP!=null){
				allP.GetComponent("hangarState").SendMessage("allPlanesBuy");
			}
			break;
		
		case "quick_revive":
			// Unity names an instantiated copy with a "(Clone)" suffix, so this finds the lose
			// dialog only while one is on screen.
			GameObject quickR = GameObject.Find("loseDiag(Clone)");
			if(quickR!=null){
				quickR.GetComponent("loseDiag").SendMessage("quickRevEnabled");
			}
			break;
		
		case "new_levels":
			GameObject newLvls = GameObject.Find("theMap");
			if(newLvls!=null){
				newLvls.GetComponent("levelSelect").SendMessage("newLevelsEnabledF");
			}
			break;

		case "remove_ads":
			// The flag is stored in PlayerPrefs, so it can be read without querying the store.
			PlayerPrefs.SetInt("noAds",1);
			PlayerPrefs.Save();
			GameObject noAds = GameObject.Find("mainBackg");
			if(noAds!=null){
				noAds.GetComponent("mainMenu").SendMessage("enableNoAds");
			}
			break;
		}
		// Every purchase reruns all checks. For example, buying quick_revive while the all_weps
		// balance is 1 sends allWepsBuy again as well.
		checkAllWeapons ();
		checkAllPlanes ();
		checkQuickRevive ();
		checkAllLvls ();
		checkNoAds ();

		PlayerPrefs.Save (); 
	}

	public void checkNoAds(){
		
		// A balance of 1 or more counts as owned. A zero balance does nothing, so nothing is ever
		// turned off here.
		if(StoreInventory.GetItemBalance("remove_ads") >= 1){
			PlayerPrefs.SetInt("noAds",1);
			PlayerPrefs.Save();
			GameObject noAds = GameObject.Find("mainBackg");
			if(noAds!=null){
				noAds.GetComponent("mainMenu").SendMessage("enableNoAds");
			}
		}
	}

	public void checkAllLvls(){
		if(StoreInventory.GetItemBalance("new_levels") >= 1){
			GameObject newLvls = GameObject.Find("theMap");
			if(newLvls!=null){
				newLvls.GetComponent("levelSelect").SendMessage("newLevelsEnabledF");
			}
		}
	}

	public void checkQuickRevive(){
		if(StoreInventory.GetItemBalance("quick_revive") >= 1){
			GameObject quickR = GameObject.Find("loseDiag(Clone)");
			if(quickR!=null){
				quickR.GetComponent("loseDiag").SendMessage("quickRevEnabled");
			}
		}
	}

	public void checkAllWeapons () {
		if (StoreInventory.GetItemBalance ("all_weps") >= 1) {
			GameObject allW = GameObject.Find ("mainBackgP");
			if (allW != null) {
				allW.GetComponent ("hangarState").SendMessage ("allWepsBuy");
			}
		}
	}

	public void checkAllPlanes () {
		if (StoreInventory.GetItemBalance ("all_planes") >= 1) {
			GameObject allP = GameObject.Find ("mainBackgP");
			if (allP != null) {
				allP.GetComponent ("hangarState").SendMessage ("allPlanesBuy");
			}
		}
	}

	/// <summary>
	/// This only starts the purchase; the unlock happens later in onItemPurchased.
	/// </summary>
	public void buyQuickR () {

		StoreInventory.BuyItem ("quick_revive");

	}

	public void buyAllW () {

		StoreInventory.BuyItem ("all_weps");

	}

	public void buyNewLvl () {

		StoreInventory.BuyItem ("new_levels");

	}

	public void buyAllP () {

		StoreInventory.BuyItem ("all_planes");

	}

	public void buyNoAds () {

		StoreInventory.BuyItem ("remove_ads");

	}


}
