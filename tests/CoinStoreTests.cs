/*
 * Opens the coin store from the question layer and checks its item list and its purchases.
 * GoogleIAB.ApproveForTest decides which purchase goes through. A tap on a pack credits nothing
 * until that pack is approved. Offline, the tap raises an alert instead.
 */
using UnityEngine;
using Xunit;

public class CoinStoreTests : Game
{
	/// <summary>
	/// Store rows are named by list index, an underscore and the product id, so these strings find
	/// each row and its children.
	/// </summary>
	static readonly string Small = "0_" + Constants.IN_APP_SMALL_PACK_ID;
	static readonly string Mega = "1_" + Constants.IN_APP_MEGA_PACK_ID;
	static readonly string Unlimited = "2_" + Constants.IN_APP_UNLIMITED_PACK_ID;

	/// <summary>From the main menu into the question layer, then the coin store.</summary>
	protected void OpenStore()
	{
		PlayToWall();
		OpenLayer();
		Tap("CoinStoreButton");
		Assert.True(Find("Store").activeInHierarchy);
	}

	[Fact]
	public void TheCoinStoreSellsAPackOnlyOncePaidForAndCloses()
	{
		OpenStore();
		Assert.Equal("300 Coins", Text(Small + "/Row/QuantityButton/TitleLabel"));
		Tap(Small);
		// Without approval the tap keeps the starting 500 coins. Approved, the same tap adds 300
		// to make 800, and the consumable is not left among owned purchases.
		Assert.Equal(500, Player.numCoinHints);
		GoogleIAB.ApproveForTest(Constants.IN_APP_SMALL_PACK_ID, StoreItemType.Consumable);
		Tap(Small);
		Assert.Equal(800, Player.numCoinHints);
		Assert.Empty(GoogleIAB.OwnedPurchases);
		Tap("StoreClosedButton");
		Assert.Null(Find("Store"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheStoreListsTheItemsBeforeRemoveAdsAndHidesTheLastSeparator()
	{
		OpenStore();
		Assert.NotNull(Find(Mega));
		Assert.NotNull(Find(Unlimited));
		Assert.Null(Find("3_" + Constants.IN_APP_REMOVE_ADS_ID));
		Assert.Equal(3, Find("StoreItemList").transform.childCount);
		Assert.True(Find(Small + "/LineSeparator").activeSelf);
		Assert.True(Find(Mega + "/LineSeparator").activeSelf);
		Assert.Null(Find(Unlimited + "/LineSeparator"));
	}

	[Fact]
	public void PacksCreditTheirContentsAndOfflineOrUnpaidBuysNothing()
	{
		OpenStore();
		// With no network the approved Mega pack is not bought; the alert is answered OK and coins
		// stay at 500.
		Application.internetReachability = NetworkReachability.NotReachable;
		GoogleIAB.ApproveForTest(Constants.IN_APP_MEGA_PACK_ID, StoreItemType.Consumable);
		Tap(Mega);
		Answer("OK");
		Assert.Equal(500, Player.numCoinHints);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Tap(Unlimited);
		Assert.False(Player.isUnlimited || Player.isRemoveAds);
		// Mega adds 1500 (500 to 2000) and sets isRemoveAds but not isUnlimited.
		Tap(Mega);
		Assert.Equal(2000, Player.numCoinHints);
		Assert.True(Player.isRemoveAds);
		Assert.False(Player.isUnlimited);
		GoogleIAB.ApproveForTest(Constants.IN_APP_UNLIMITED_PACK_ID);
		Tap(Unlimited);
		Assert.True(Player.isUnlimited);
		Assert.Null(Find("Store"));
		Wait(0.1f);
		Assert.Null(Find("CoinStoreButton"));
		Assert.Null(Etcetera.PendingAlert);
		Assert.Empty(EngineHost.Exceptions);
	}
}
