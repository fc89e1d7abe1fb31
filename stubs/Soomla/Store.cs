// Plain stand-in for the Soomla unity3d-store plug-in (Soomla.Store): a billing service that never takes a payment.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public abstract class VirtualItem
	{
		public string ItemId;
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
	}

	public class LifetimeVG : VirtualGood
	{
		/// <summary>
		/// Keeps only the item id; Soomla's LifetimeVG also keeps the name, description and
		/// purchase type, which are dropped here.
		/// </summary>
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType)
		{
			ItemId = itemId;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
	}

	public abstract class PurchaseType
	{
	}

	public class PurchaseWithMarket : PurchaseType
	{
		/// <summary>
		/// Ignores the product id and price, which Soomla keeps as the market item.
		/// </summary>
		public PurchaseWithMarket(string productId, double price)
		{
		}
	}

	public class VirtualCategory
	{
		public VirtualCategory(string name, List<string> goodItemIds)
		{
		}
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		public static bool Initialize(IStoreAssets storeAssets)
		{
			assets = storeAssets;
			return true;
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem, string, string, string> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketRefund;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<string> OnUnexpectedErrorInStore;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action OnRestoreTransactionsStarted;
		public static Action<bool> OnRestoreTransactionsFinished;
	}

	public static class StoreInventory
	{
		// The market sheet opens and the player leaves it unpaid.
		public static void BuyItem(string itemId)
		{
			VirtualGood good = SoomlaStore.assets.GetGoods().First(g => g.ItemId == itemId);
			StoreEvents.OnMarketPurchaseStarted?.Invoke(good);
			StoreEvents.OnMarketPurchaseCancelled?.Invoke(good);
		}
	}
}
