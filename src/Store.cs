/*
 * Holds the store catalogue as a static list of StoreItems deserialized once from the "Store"
 * resource, looks items up by product id, and starts a product data request when the class is
 * first used.
 */
using System;
using System.Linq;
using System.Collections.Generic;

public class Store
{
	private static List<StoreItem> _Items;
	
	public Store ()
	{
		
	}
	
	static Store()
	{
		// Must run before the manager call below, because that manager's constructor reads
		// Store.Items.
		Load();
		
		var productingIdentifers = Items.Select(i => i.ProductId).ToArray();
		
        InAppPurchaseManager.Instance.RequestProductData();
	}
	
	public static List<StoreItem> Items
	{
		get 
		{ 
			if(_Items == null)
			{
				Load();
			}		
			return _Items;
		}
	}
	
	public static void Purchase(StoreItem item, Action<PurchaseStatus> callback)
	{
		InAppPurchaseManager.Instance.PurchaseProduct(item.ProductId, callback);
	}
	
	public static void RestorePurchases(Action<string,PurchaseStatus> itemCallback, Action<PurchaseStatus> restoreCallbackk)
	{
	}
	
	private static void Load()
	{
		if(_Items == null)
		{
			_Items = Util.DeSerializeFromResource<List<StoreItem>>("Store");
		}
	}
	
	public static StoreItem GetStoreItemByIdentifier(string identifier)
	{
		// Returns null when no item has the identifier.
		return Items.FirstOrDefault(i => i.ProductId == identifier);
	}
}
