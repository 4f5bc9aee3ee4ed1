// Stand-in for the Prime31 Google Play billing plug-in, answering through the GoogleIABManager
// events, raised synchronously from the call. Billing is supported; an inventory query reports a
// SKU for each id asked and the purchases owned; a purchase is unpaid (fails) unless a test has
// approved that product with GoogleIAB.ApproveForTest, and then it succeeds and is owned; consuming
// an owned purchase succeeds and it is no longer owned, otherwise consuming fails.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
	public enum GooglePurchaseState
	{
		Purchased,
		Canceled,
		Refunded
	}

	public string productId;
	/// <summary>Compared by the game with its store item types ("Consumable", "OneTime").</summary>
	public string type;
	public GooglePurchaseState purchaseState;
	/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
	public long purchaseTime;

	public override string ToString()
	{
		return productId + " (" + type + ", " + purchaseState + ")";
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string title;
	public string price;

	public override string ToString()
	{
		return productId;
	}
}

#pragma warning disable 0067
public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void RaiseBillingSupported()
	{
		billingSupportedEvent?.Invoke();
	}

	internal static void RaisePurchaseSucceeded(GooglePurchase purchase)
	{
		purchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void RaisePurchaseFailed(string error, int response)
	{
		purchaseFailedEvent?.Invoke(error, response);
	}

	internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		queryInventorySucceededEvent?.Invoke(purchases, skus);
	}

	internal static void RaiseConsumePurchaseSucceeded(GooglePurchase purchase)
	{
		consumePurchaseSucceededEvent?.Invoke(purchase);
	}

	internal static void RaiseConsumePurchaseFailed(string error)
	{
		consumePurchaseFailedEvent?.Invoke(error);
	}
}
#pragma warning restore 0067

public static class GoogleIAB
{
	/// <summary>The response code of an unpaid purchase (the user did not pay).</summary>
	public const int UnpaidResponse = 1;

	static readonly Dictionary<string, string> approved = new Dictionary<string, string>();
	static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

	/// <summary>Host/test: the purchases currently owned.</summary>
	public static IList<GooglePurchase> OwnedPurchases
	{
		get { return owned.AsReadOnly(); }
	}

	/// <summary>
	/// Test only: later purchases of this product are paid and succeed; the purchase gets this
	/// type (the game's "Consumable" or "OneTime"). Lasts until Reset.
	/// </summary>
	public static void ApproveForTest(string productId, string type = "OneTime")
	{
		approved[productId] = type;
	}

	/// <summary>Test only: forgets approvals and owned purchases.</summary>
	public static void Reset()
	{
		approved.Clear();
		owned.Clear();
	}

	public static void enableLogging(bool shouldEnable)
	{
	}

	public static void setAutoVerifySignatures(bool shouldVerify)
	{
	}

	public static void init(string publicKey)
	{
		Debug.Log("[GoogleIAB] Billing supported");
		GoogleIABManager.RaiseBillingSupported();
	}

	public static void queryInventory(string[] skus)
	{
		var skuInfos = new List<GoogleSkuInfo>();
		foreach (var sku in skus)
		{
			skuInfos.Add(new GoogleSkuInfo { productId = sku, title = sku, price = "" });
		}
		var purchases = new List<GooglePurchase>(owned);
		Debug.Log("[GoogleIAB] Inventory: " + skuInfos.Count + " products, owned: " + string.Join(", ", purchases));
		GoogleIABManager.RaiseQueryInventorySucceeded(purchases, skuInfos);
	}

	public static void purchaseProduct(string sku)
	{
		string type;
		if (!approved.TryGetValue(sku, out type))
		{
			Debug.Log("[GoogleIAB] Purchase of " + sku + " failed: not paid");
			GoogleIABManager.RaisePurchaseFailed("Purchase of " + sku + " not paid", UnpaidResponse);
			return;
		}
		owned.RemoveAll(p => p.productId == sku);
		var purchase = new GooglePurchase
		{
			productId = sku,
			type = type,
			purchaseState = GooglePurchase.GooglePurchaseState.Purchased,
			purchaseTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds()
		};
		owned.Add(purchase);
		Debug.Log("[GoogleIAB] Purchased " + purchase);
		GoogleIABManager.RaisePurchaseSucceeded(purchase);
	}

	public static void consumeProduct(string sku)
	{
		var purchase = owned.Find(p => p.productId == sku);
		if (purchase == null)
		{
			Debug.Log("[GoogleIAB] Consume of " + sku + " failed: not owned");
			GoogleIABManager.RaiseConsumePurchaseFailed(sku + " is not owned");
			return;
		}
		owned.Remove(purchase);
		Debug.Log("[GoogleIAB] Consumed " + sku);
		GoogleIABManager.RaiseConsumePurchaseSucceeded(purchase);
	}
}
