/*
 * Gives the Soomla store its catalog: a single lifetime good bought through the market, one empty
 * category, and no currencies or packs. PlayerPrefs helpers record purchases and count uses to
 * decide when to prompt for the purchase.
 */
using UnityEngine;
using Soomla.Store;
using System.Collections.Generic;

public class SilentWoodAssetStore : IStoreAssets
{
	/** Static Final Members **/
	public const string FULL_VERSION_PRODUCT_ID = "com.galnomex.silentwoodfull";
	
	
	/** Virtual Categories **/
	public static VirtualCategory GENERAL_CATEGORY = new VirtualCategory("General",new List<string>() {});
	

	public static VirtualGood FULL_VERSION_UNLOCK = new LifetimeVG(
		"Full Version Unlock",
		"Unlock the full mystery of the Silent Wood.",
		FULL_VERSION_PRODUCT_ID,
		new PurchaseWithMarket(FULL_VERSION_PRODUCT_ID, 1.99)
		);

	/**  virtual items **/
	
	public int GetVersion(){
		return 0;
	}
	
	// Virtual currencies
	public VirtualCurrency[] GetCurrencies(){
		return new VirtualCurrency[] {
		};
	}
	
	// Virtual goods
	public VirtualGood[] GetGoods(){
		return new VirtualGood[] {
			FULL_VERSION_UNLOCK
		};
	}
	
	// Virtual currencies packs
	public VirtualCurrencyPack[] GetCurrencyPacks(){
		
		return new VirtualCurrencyPack[] {
		};
	}
	
	// Virtual categories
	public VirtualCategory[] GetCategories(){
		return new VirtualCategory[]{GENERAL_CATEGORY
		};
	}
	
	
	/// <summary>
	/// Any stored value under the item id counts as purchased. setItemBeenPurchased writes 1.
	/// </summary>
	public bool hasItemBeenPurchased(string itemId)
	{
		if(PlayerPrefs.HasKey(itemId))
		{
			return true;
		}
		return false;
	}
	
	public void setItemBeenPurchased(string itemId)
	{
		PlayerPrefs.SetInt(itemId, 1);
	}
	
	public void incrementUsage()
	{
		int timeToBuy = 0;
		if(PlayerPrefs.HasKey("timeToPurchse"))
		{
			timeToBuy = PlayerPrefs.GetInt("timeToPurchse");
		}
		timeToBuy++;
		PlayerPrefs.SetInt("timeToPurchse", timeToBuy);
	}
	
	/// <summary>
	/// incrementUsage adds one per call, so this becomes true once the stored count reaches 6.
	/// </summary>
	public bool isTimeToBuyItem()
	{
		if(PlayerPrefs.HasKey("timeToPurchse") && PlayerPrefs.GetInt("timeToPurchse") > 5)
		{
			return true;
		}
		return false;
	}
}
