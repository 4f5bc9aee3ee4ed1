/*
 * Exercises store lookup and billing in-process. A product data request fills each item's SKU info
 * and restores owned packs into LocalStorage, and GoogleIAB.ApproveForTest decides whether the
 * next purchase of a product succeeds.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PurchaseTests : Game
{
	[Fact]
	public void BillingListsProductsReportsPurchasesAndRestoresOwnedPacks()
	{
		StoreItem removeAds = Store.GetStoreItemByIdentifier(Constants.IN_APP_REMOVE_ADS_ID);
		Assert.Equal("RemoveAds", removeAds.Name);
		Assert.Null(Store.GetStoreItemByIdentifier("com.example.unknown"));
		// Clearing every SKU info first shows that the request below is what fills it.
		Store.Items.ForEach(item => item.GoogleSkuInfo = null);
		LocalStorage.Instance.SetBool(Constants.IN_APP_UNLIMITED_PACK_ID, true);

		InAppPurchaseManager billing = InAppPurchaseManager.Instance;
		billing.RequestProductData();
		Assert.True(billing.isBillingSupported);
		Assert.All(Store.Items, item => Assert.Equal(item.ProductId, item.GoogleSkuInfo.productId));

		var heard = new List<PurchaseStatus>();
		Store.Purchase(removeAds, heard.Add);
		// The unapproved first purchase fails and the approved second one succeeds, so the
		// statuses arrive as Failure then Success.
		GoogleIAB.ApproveForTest(removeAds.ProductId);
		Store.Purchase(removeAds, heard.Add);
		Assert.Equal(new[] { PurchaseStatus.Failure, PurchaseStatus.Success }, heard);

		// A second request restores remove-ads, which was bought above, and the unlimited pack,
		// which was set directly, but not the never-owned mega pack.
		billing.RequestProductData();
		Assert.True(LocalStorage.Instance.GetBool(Constants.IN_APP_REMOVE_ADS_ID));
		Assert.True(LocalStorage.Instance.GetBool(Constants.IN_APP_UNLIMITED_PACK_ID));
		Assert.False(LocalStorage.Instance.GetBool(Constants.IN_APP_MEGA_PACK_ID));
	}

	[Fact]
	public void AConsumableIsConsumedBeforeSuccessAndConsumingWhatIsNotOwnedFails()
	{
		string pack = Constants.IN_APP_SMALL_PACK_ID;
		var heard = new List<string>();
		GoogleIAB.ApproveForTest(pack, StoreItemType.Consumable);
		// A plain "Success" means the pack was no longer owned when the status arrived, so it was
		// consumed first; the "Failure" entry is expected from consuming a pack that is no longer
		// owned.
		Store.Purchase(Store.GetStoreItemByIdentifier(pack),
			status => heard.Add(status + (GoogleIAB.OwnedPurchases.Any(p => p.productId == pack) ? " still owned" : "")));
		InAppPurchaseManager.Instance.ConsumeProduct(pack);
		Assert.Equal(new[] { "Success", "Failure" }, heard);
	}
}
