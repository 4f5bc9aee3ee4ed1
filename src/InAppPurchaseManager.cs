/*
 * Wraps the Google billing plugin behind a lazily created singleton. Its constructor reads product
 * ids from Store.Items, subscribes to GoogleIABManager events and calls GoogleIAB.init. Once
 * billing is supported, the inventory query leads to ProductListReceived, which attaches SKU data
 * to store items, consumes purchased consumables and records one-time purchases in LocalStorage.
 * Purchases share one callback field, so a newer purchase takes over the callback of an earlier
 * one, and consumables report success only after consumption succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Type strings compared with StoreItem.Type and GooglePurchase.type.
/// </summary>
public class StoreItemType
{
	public const string Consumable = "Consumable";
	public const string OneTime = "OneTime";
}

public class InAppPurchaseManager
{
    private static InAppPurchaseManager _Instance = null;
    /// <summary>
    /// The first read constructs the manager, whose constructor reads Store.Items and so runs
    /// Store's static setup.
    /// </summary>
    public static InAppPurchaseManager Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new InAppPurchaseManager();
            }
            return _Instance;
        }
    }
    
    /// <summary>
    /// Replaced by each PurchaseProduct and invoked by purchase failure and by consume success and
    /// failure, including consumes started by ProductListReceived.
    /// </summary>
    private Action<PurchaseStatus> _OnPurchaseCallback;
    private Action<string,PurchaseStatus> _OnRestoreItemCallback;
    private Action<PurchaseStatus> _OnRestoreCallback;
	
	public List<GoogleSkuInfo> m_ProductListAndroid = new List<GoogleSkuInfo>();
	
	public string m_sPublicInAppKeyAndroid  = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

	public string[] ProductIdentifiers;
	private string m_sStatus;
	
	/// <summary>
	/// When true, purchase and consume calls make no Google request, so the stored callback is
	/// never invoked.
	/// </summary>
	public bool isAmazon;
	/// <summary>
	/// Set by BillingSupported and BillingNotSupported; while false, RequestProductData
	/// re-initialises instead of querying.
	/// </summary>
	public bool isBillingSupported;
	
	private InAppPurchaseManager()
	{
		Util.Log("[InAppPurchaseManager] Initializing InAppPurchaseManager");
		
		ProductIdentifiers = new string[Store.Items.Count];
		
		for(int i=0; i<Store.Items.Count; i++) 
		{
			ProductIdentifiers[i] = Store.Items[i].ProductId;
		}
		
		GoogleIABManager.billingSupportedEvent 			+= BillingSupported;
		GoogleIABManager.billingNotSupportedEvent 		+= BillingNotSupported;
		GoogleIABManager.purchaseSucceededEvent 		+= PurchaseSuccessful;
		GoogleIABManager.purchaseFailedEvent 			+= PurchaseFailed;
		GoogleIABManager.queryInventorySucceededEvent 	+= ProductListReceived;
		GoogleIABManager.consumePurchaseSucceededEvent 	+= ConsumeSuccessful;		
		GoogleIABManager.consumePurchaseFailedEvent 	+= ConsumeFailed;
			
		GoogleIAB.enableLogging( true );
		GoogleIAB.setAutoVerifySignatures( true );
		GoogleIAB.init(m_sPublicInAppKeyAndroid);
	}
	
    public void RequestProductData()
    {
        RequestProductData(ProductIdentifiers);
    }

    /// <summary>
    /// On successful init, BillingSupported runs and issues the inventory query itself.
    /// </summary>
    private void RequestProductData(string[] productIdentifiers)
    {
        Util.Log("[InAppPurchaseManager] Request Product Data");
		
		if(isBillingSupported)
		{
			GoogleIAB.queryInventory( productIdentifiers );
		}
		else 
		{
			GoogleIAB.init(m_sPublicInAppKeyAndroid);
		}
    }
	
	public void PurchaseProduct(string productIdentifier, Action<PurchaseStatus> callback)
	{
		Util.Log("[InAppPurchaseManager] Purchasing - "+ productIdentifier);
		
		_OnPurchaseCallback = callback;
		
		if(!isAmazon)
		{
			GoogleIAB.purchaseProduct(productIdentifier);
		}
	}
	
	public void ConsumeProduct(string productIdentifier)
	{
		
		if(!isAmazon)
		{	
			GoogleIAB.consumeProduct(productIdentifier);
		}
	}
	
	/// <summary>
	/// Consumables are consumed first and their result waits for ConsumeSuccessful or
	/// ConsumeFailed; other items report success at once.
	/// </summary>
	private void PurchaseSuccessful(GooglePurchase product) 
	{
		Util.Log("\n[InAppPurchase] Purchase Successful : "+ product.productId);
		
		var storeItem = Store.GetStoreItemByIdentifier(product.productId); 
		
		if(StoreItemType.Consumable == storeItem.Type)
		{
			GoogleIAB.consumeProduct(product.productId);
		}
		else if(_OnPurchaseCallback != null)
		{
			_OnPurchaseCallback(PurchaseStatus.Success);
		}
	}
	
	/// <summary>
	/// A failed purchase reports Failure once to the stored callback.
	/// </summary>
	private void PurchaseFailed(string obj,int response)
	{
		m_sStatus += "\nPurchase Failed :: StoreManager" + obj + " response : " + response;
		   
		if(_OnPurchaseCallback != null)
		{
			_OnPurchaseCallback(PurchaseStatus.Failure);
		}
	}
	

	/// <summary>
	/// Also reached for consumes started by ProductListReceived, which then signal whatever
	/// callback is stored at that time.
	/// </summary>
	private void ConsumeSuccessful(GooglePurchase product) 
	{
		Util.Log("\n[InAppPurchase] Consume Successful : "+ product.productId);
		
		var storeItem = Store.GetStoreItemByIdentifier(product.productId); 
		
		switch(storeItem.ProductId)
		{
			case Constants.IN_APP_LIVES_RESTORATION:
				break;
			case Constants.IN_APP_HINTS_PURCHASE:
				break;
			case Constants.IN_APP_RESUME_TOKENS_PURCHASE:
				break;
		} 
		
		if(_OnPurchaseCallback != null)
		{
			_OnPurchaseCallback(PurchaseStatus.Success);
		}
	}
	
	private void ConsumeFailed(string obj) 
	{
		Util.Log("\n[InAppPurchase] Consume Failed : "+ obj);
		   
		if(_OnPurchaseCallback != null)
		{
			_OnPurchaseCallback(PurchaseStatus.Failure);
		}
	}
	
	private void ProductListReceived(List<GooglePurchase> purchaseHistory,List<GoogleSkuInfo> productList) 
	{
		// Stores each SKU's data on the StoreItem with the same product id.
		foreach(GoogleSkuInfo product in productList)
		{
			StoreItem storeItem = Store.GetStoreItemByIdentifier(product.productId); 
			storeItem.GoogleSkuInfo = product;
			
			Util.Log("[InAppPurchase] ProductListReceived - Name : " + product.title + " Product identifier : " + product.productId);
		}
	

		// A consumable must be consumed before it can be bought again, so purchased ones still in
		// the history are consumed here.
		foreach(GooglePurchase product in purchaseHistory)
		{
			if(product.type == StoreItemType.Consumable && product.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				GoogleIAB.consumeProduct(product.productId);
				
				Util.Log("[InAppPurchase] PurchaseHistory - Consuming product - Name : " + product.purchaseTime + " Product identifier : " + product.productId);
			}
		}
		
		//Restore IAP
		restoreInAppPurchase(purchaseHistory);
	}
	
	/// <summary>
	/// Sets the LocalStorage flag keyed by product id for each purchased one-time product it
	/// recognises; flags are only set to true here, never cleared.
	/// </summary>
	private void restoreInAppPurchase(List<GooglePurchase> purchaseHistory)
	{
		Util.Log("------------------------------------- restoreInAppPurchase ------------------------------------ > Date :"+ System.DateTime.UtcNow.Date + "Count : "+ purchaseHistory.Count);
		
		foreach(GooglePurchase product in purchaseHistory)
		{
			if(product.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
			{
				if(product.productId.Equals(Constants.IN_APP_MEGA_PACK_ID))
				{
					Util.Log("++++ true + IN_APP_MEGA_PACK_ID");
					LocalStorage.Instance.SetBool(Constants.IN_APP_MEGA_PACK_ID, true);
				}
				else if(product.productId.Equals(Constants.IN_APP_UNLIMITED_PACK_ID))
				{
					LocalStorage.Instance.SetBool(Constants.IN_APP_UNLIMITED_PACK_ID, true);
					Util.Log("++++ true + IN_APP_UNLIMITED_PACK_ID");
				}
				else if(product.productId.Equals(Constants.IN_APP_REMOVE_ADS_ID))
				{
					LocalStorage.Instance.SetBool(Constants.IN_APP_REMOVE_ADS_ID, true);
					Util.Log("++++ true + IN_APP_REMOVE_ADS_ID");
				}	
				
				Util.Log("+++++++++++ [InAppPurchase] ProductListReceived - productId : " + product.productId + " purchaseTime : " + product.purchaseTime + " purchaseState : " + product.purchaseState);
			}
			else 
			{
			 	Util.Log("------------ [InAppPurchase] ProductListReceived - productId : " + product.productId + " purchaseTime : " + product.purchaseTime + " purchaseState : " + product.purchaseState);
			}
		}
		Util.Log("-------------------------------------------------------------------------");
	}
	
	private void BillingSupported()
	{
		Util.Log("[InAppPurchase] Billing Supported :  Getting Product Inventory");
		// Querying here also completes a request that RequestProductData routed through init.
		GoogleIAB.queryInventory( ProductIdentifiers );
		
		isBillingSupported = true;
	}
	
	private void BillingNotSupported(string obj)
	{
		Util.Log("[InAppPurchase] Billing Not Supported : "+ obj);
	
		isBillingSupported = false;
	}
	
	void OnGUI () 
	{ 
	}
}
