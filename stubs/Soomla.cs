// Stand-in for the Soomla Store (billing), a plain replacement: a catalogue kept by item id, balances
// that start at 0, and a market that answers unpaid unless a test's own call has made it pay.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();

		VirtualCurrency[] GetCurrencies();

		VirtualGood[] GetGoods();

		VirtualCurrencyPack[] GetCurrencyPacks();

		VirtualCategory[] GetCategories();
	}

	public abstract class VirtualItem
	{
		public string Name, Description, ItemId;

		protected VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId)
		{
		}
	}

	public abstract class PurchaseType
	{
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>A good bought once and owned for good.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
		}
	}

	public abstract class VirtualCurrencyPack : PurchasableVirtualItem
	{
		protected VirtualCurrencyPack(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
		}
	}

	public class VirtualCategory
	{
		public string Name;
		public List<string> GoodItemIds;

		public VirtualCategory(string name, List<string> goodItemIds)
		{
			Name = name;
			GoodItemIds = goodItemIds;
		}
	}

	/// <summary>The market of the stand-in. It is unpaid until a test sets Pays.</summary>
	public static class Market
	{
		public static bool Pays;
		internal static readonly HashSet<string> bought = new HashSet<string>();

		[ModuleInitializer]
		internal static void Register()
		{
			Host.Resetting += () =>
			{
				Pays = false;
				bought.Clear();
				SoomlaStore.Goods.Clear();
				SoomlaStore.Categories.Clear();
				StoreInventory.balances.Clear();
				StoreEvents.OnItemPurchased = null;
				StoreEvents.OnMarketPurchase = null;
			};
		}
	}

	public static class SoomlaStore
	{
		public static readonly Dictionary<string, PurchasableVirtualItem> Goods = new Dictionary<string, PurchasableVirtualItem>();
		public static readonly List<VirtualCategory> Categories = new List<VirtualCategory>();

		/// <summary>
		/// Only goods and categories are kept, while currencies, currency packs and the version are
		/// ignored. Balances restart at 0, whereas Soomla keeps balances in its storage between
		/// sessions.
		/// </summary>
		public static void Initialize(IStoreAssets assets)
		{
			Goods.Clear();
			Categories.Clear();
			StoreInventory.balances.Clear();
			foreach (VirtualGood g in assets.GetGoods()) Goods[g.ItemId] = g;
			Categories.AddRange(assets.GetCategories());
		}

		/// <summary>Gives back what the market has recorded as bought, with the purchase events.</summary>
		public static void RestoreTransactions()
		{
			foreach (string id in Market.bought.ToList()) StoreInventory.Give(Goods[id]);
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
	}

	public static class StoreInventory
	{
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out int b) ? b : 0;

		/// <summary>Asks the market. An unpaid purchase gives nothing and raises no event.</summary>
		public static void BuyItem(string itemId)
		{
			if (!Market.Pays)
			{
				Debug.Log("Market: " + itemId + " was not paid");
				return;
			}
			Market.bought.Add(itemId);
			Give(SoomlaStore.Goods[itemId]);
		}

		internal static void Give(PurchasableVirtualItem item)
		{
			// The balance is set to 1 on every purchase, so a good bought twice still holds 1,
			// whereas Soomla adds to the balance of goods that are not lifetime goods.
			balances[item.ItemId] = 1;
			StoreEvents.OnMarketPurchase?.Invoke(item, "token-" + item.ItemId, new Dictionary<string, string>());
			StoreEvents.OnItemPurchased?.Invoke(item, "");
		}
	}
}
