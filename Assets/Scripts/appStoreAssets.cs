using System.Collections.Generic;
using Soomla.Store;

/// <summary>
/// This class defines our game's economy, which contains virtual currencies,
/// virtual goods, virtual categories.
/// </summary>
public class appStoreAssets : IStoreAssets {
	/** Static Final Members **/

	public const string NW_CURRENCY_ITEM_ID 					= "currency_nw";

	/// <summary>
	/// These ids are also the market product ids given to PurchaseWithMarket, so they must match
	/// the products set up in the store.
	/// </summary>
	public const string ALL_WEPS_ID 					    = "all_weps";        
	public const string ALL_PLANES_ID      					= "all_planes";       
	public const string QUICK_REVIVE_ID          			= "quick_revive";
	public const string NEW_LEVELS_ID					 	= "new_levels";
	public const string NO_ADS_ID      					    = "remove_ads";
	
	public static VirtualCurrency NW_CURRENCY = new VirtualCurrency(
		"Gold Coins",                               										// name
		"",                                         										// description
		NW_CURRENCY_ITEM_ID                             									// item id
	);

	/// <summary>
	/// LifetimeVG goods are bought once and stay owned. The price is in the store's currency units.
	/// </summary>
	public static VirtualGood QUICK_REVIVE = new LifetimeVG(
		"Quick revive",                                 // name
		"Revive one time per death, without watching the video ad.",      // description
		QUICK_REVIVE_ID,                             	// item id
		new PurchaseWithMarket( QUICK_REVIVE_ID, 0.99)     // the way this virtual good is purchased
	);

	public static VirtualGood ALL_WEPS = new LifetimeVG(
		"Unlock all weapons.",                       // name
		"Unlock all the weapons of the game!",       // description
		ALL_WEPS_ID,                                 //item id
		new PurchaseWithMarket(ALL_WEPS_ID, 1.99)    // the way this virtual good is purchased
	);

	public static VirtualGood ALL_PLANES = new LifetimeVG(
		"Unlock all planes.",                       // name
		"Unlock all the planes of the game!",       // description
		ALL_PLANES_ID,                                 //item id
		new PurchaseWithMarket(ALL_PLANES_ID, 1.99)    // the way this virtual good is purchased
	);

	public static VirtualGood NEW_LEVELS = new LifetimeVG(
		"Unlock all levels.",                       // name
		"Unlock all the levels of the game!",       // description
		NEW_LEVELS_ID,                                 //item id
		new PurchaseWithMarket(NEW_LEVELS_ID, 1.99)    // the way this virtual good is purchased
	);

	public static VirtualGood NO_ADS = new LifetimeVG(
		"Remove ads.",                       		 // name
		"Remove ads from the game!",       			// description
		NO_ADS_ID,                                 	//item id
		new PurchaseWithMarket(NO_ADS_ID, 1.99)     // the way this virtual good is purchased
	);
	
	/// <summary>
	/// The category must list every id that GetGoods returns. A new good goes in both places.
	/// </summary>
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory(
		"General", new List<string>(new string[]{ ALL_WEPS_ID, ALL_PLANES_ID, QUICK_REVIVE_ID, NEW_LEVELS_ID, NO_ADS_ID})
	);

	/// <summary>
	/// Raise this number whenever the goods change so Soomla replaces its stored copy of the
	/// catalogue.
	/// </summary>
	public int GetVersion()
	{
		return 1;
	}


	public VirtualCurrency[] GetCurrencies() {
		// No currency or currency packs are registered, so the store holds only one-time market
		// purchases.
		return new VirtualCurrency[]{};
	}

	/** Virtual Goods **/

	public VirtualGood[] GetGoods() {
		return new VirtualGood[] { ALL_WEPS, ALL_PLANES, QUICK_REVIVE, NEW_LEVELS, NO_ADS};
	}

	/** Virtual Currency Packs **/

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[] {};
	}

	/** Virtual Categories **/

	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{GENERAL_CATEGORY};
	}
}
