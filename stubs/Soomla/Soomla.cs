// Stand-in for the Soomla in-app store and its billing service. No market is reached: a purchase
// raises OnMarketPurchaseStarted and then answers unpaid (OnMarketPurchaseCancelled). Only a test's
// own call to StoreInventory.PayNextPurchase makes the next purchase pay (OnMarketPurchase).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla
{
	public class VirtualItem
	{
		public string Name, Description, ItemId;

		public VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
		}
	}

	public class PurchaseType { }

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

	public class PurchasableVirtualItem : VirtualItem
	{
		public PurchaseType PurchaseType;

		public PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
			: base(name, description, itemId)
		{
			PurchaseType = purchaseType;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		public int CurrencyAmount;
		public string CurrencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			CurrencyAmount = currencyAmount;
			CurrencyItemId = currencyItemId;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class EquippableVG : VirtualGood
	{
		public EquippableVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class UpgradeVG : VirtualGood
	{
		public UpgradeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class NonConsumableItem : PurchasableVirtualItem
	{
		public NonConsumableItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCategory { }

	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public static class Events
	{
		public delegate void Action();

		public static Action<PurchasableVirtualItem> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketRefund = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchased = delegate { };
		public static Action<EquippableVG> OnGoodEquipped = delegate { };
		public static Action<EquippableVG> OnGoodUnEquipped = delegate { };
		public static Action<VirtualGood, UpgradeVG> OnGoodUpgrade = delegate { };
		public static Action OnBillingSupported = delegate { };
		public static Action OnBillingNotSupported = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted = delegate { };
		public static Action<string> OnUnexpectedErrorInStore = delegate { };
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged = delegate { };
		public static Action<VirtualGood, int, int> OnGoodBalanceChanged = delegate { };
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled = delegate { };
		public static Action OnRestoreTransactionsStarted = delegate { };
		public static Action<bool> OnRestoreTransactions = delegate { };
		public static Action OnStoreControllerInitialized = delegate { };
		public static Action OnIabServiceStarted = delegate { };
		public static Action OnIabServiceStopped = delegate { };
	}

	public static class StoreController
	{
		internal static readonly Dictionary<string, PurchasableVirtualItem> items = new Dictionary<string, PurchasableVirtualItem>();

		public static void Initialize(IStoreAssets storeAssets)
		{
			items.Clear();
			foreach (PurchasableVirtualItem item in storeAssets.GetCurrencyPacks().Cast<PurchasableVirtualItem>()
				.Concat(storeAssets.GetGoods()).Concat(storeAssets.GetNonConsumableItems()))
				items[item.ItemId] = item;
			Events.OnStoreControllerInitialized();
		}
	}

	public static class StoreInventory
	{
		static bool payNext;

		/// <summary>Not a Soomla member: for a test alone, makes the next purchase pay.</summary>
		public static void PayNextPurchase() { payNext = true; }

		public static void BuyItem(string itemId)
		{
			// An unknown item raises OnUnexpectedErrorInStore here, where Soomla's BuyItem throws
			// VirtualItemNotFoundException.
			if (!StoreController.items.TryGetValue(itemId, out PurchasableVirtualItem item))
			{
				Events.OnUnexpectedErrorInStore("unknown item " + itemId);
				return;
			}
			Events.OnMarketPurchaseStarted(item);
			bool paid = payNext;
			payNext = false;
			// Every item takes the market path here, whatever its PurchaseType, and a paid one
			// raises only OnMarketPurchase. Soomla also credits the item and raises
			// OnItemPurchased.
			if (paid)
				Events.OnMarketPurchase(item);
			else
				Events.OnMarketPurchaseCancelled(item);
		}
	}
}
