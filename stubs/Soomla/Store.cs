// Plain stand-in for Soomla's store (billing): it keeps the store's assets and sells nothing. No
// purchase event fires unless a test's own call raises it.
using System;
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion ();

		VirtualCurrency[] GetCurrencies ();

		VirtualGood[] GetGoods ();

		VirtualCurrencyPack[] GetCurrencyPacks ();

		VirtualCategory[] GetCategories ();
	}

	public class MarketItem
	{
		public enum Consumable
		{
			NONCONSUMABLE,
			CONSUMABLE,
			SUBSCRIPTION
		}

		public double Price;

		/// <summary>
		/// Only the price is kept here; productId and consumable are dropped, whereas Soomla's
		/// MarketItem stores them.
		/// </summary>
		public MarketItem (string productId, Consumable consumable, double price)
		{
			Price = price;
		}
	}

	public class PurchaseType
	{
	}

	public class PurchaseWithMarket : PurchaseType
	{
		public MarketItem MarketItem;

		public PurchaseWithMarket (MarketItem marketItem)
		{
			MarketItem = marketItem;
		}
	}

	public class PurchasableVirtualItem
	{
		public string ItemId;
		public PurchaseType PurchaseType;

		public PurchasableVirtualItem (string name, string description, string itemId, PurchaseType purchaseType)
		{
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		public VirtualGood (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType)
		{
		}
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG (string name, string description, string itemId, PurchaseType purchaseType) : base (name, description, itemId, purchaseType)
		{
		}
	}

	public class VirtualCurrency
	{
	}

	public class VirtualCurrencyPack
	{
	}

	public class VirtualCategory
	{
	}

	public static class SoomlaStore
	{
		static IStoreAssets assets;
		static VirtualGood[] goods;

		/// <summary>
		/// Only the assets and their goods are stored. Unlike Soomla, no billing service is started
		/// and no store event follows.
		/// </summary>
		public static void Initialize (IStoreAssets storeAssets)
		{
			assets = storeAssets;
			goods = storeAssets.GetGoods ();
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted, OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<string> OnUnexpectedErrorInStore;
	}
}
