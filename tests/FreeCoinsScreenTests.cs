/*
 * Checks the free-coins screen. A watched video adds 30 coins, counted up on the CoinNumber label.
 * The share rows 1_2 and 2_3 pay 20 each only once and then show Claimed. The claims survive
 * reloading the scene, and leaving during the count still credits the full amount.
 */
using UnityEngine;
using Xunit;

public class FreeCoinsScreenTests : Game
{
	string Coins()
	{
		return Find("CoinNumber").GetComponent<UILabel>().text;
	}

	[Fact]
	public void FreeCoinsPayForAVideoAndOneShareEachKeepClaimsAndClose()
	{
		Start("WOF_FreeCoinScene");
		Wait(0.1f);
		Assert.Equal("Log in to Facebook", Text("3_4/Title"));
		Assert.NotNull(Find("4_5"));
		Tap("0_1");
		Wait(1f);
		// Mid-count, the label shows a value strictly between the old 500 and the final 530.
		int counted = int.Parse(Coins());
		Assert.InRange(counted, 501, 529);
		Wait(2f);
		Assert.Equal("530", Coins());
		Assert.Single(AdColony.Played);

		Tap("1_2");
		Wait(0.5f);
		Tap("1_2");
		Wait(1.7f);
		Assert.Equal(550, Player.numCoinHints);
		Assert.True(Find("1_2/Claimed").activeSelf);
		Assert.Null(Find("1_2/Quantity"));
		Tap("1_2");
		Wait(2.2f);
		// A claimed row pays nothing more: coins stay at 550.
		Assert.Equal(550, Player.numCoinHints);

		Tap("2_3");
		Answer("Ok");
		Wait(2.2f);
		Assert.Equal(570, Player.numCoinHints);
		Assert.True(Find("2_3/Claimed").activeSelf);

		Start("WOF_FreeCoinScene");
		Wait(0.1f);
		Assert.Equal("570", Coins());
		Assert.True(Find("1_2/Claimed").activeSelf);
		Assert.True(Find("2_3/Claimed").activeSelf);
		Assert.Null(Find("0_1/Claimed"));
		Tap("1_2");
		Tap("2_3");
		Assert.Null(Etcetera.PendingAlert);

		JuneFacebook.Get().Logout();
		Tap("3_4");
		Answer("Ok");
		Assert.True(JuneFacebook.Get().IsSessionValid());
		Assert.Equal(570, Player.numCoinHints);

		Tap("FreeCoinsClosedButton");
		Assert.Equal("WOF_MainMenuScene", Application.loadedLevelName);

		// Leaving while the coins still fly credits them all.
		Start("WOF_FreeCoinScene");
		Wait(0.1f);
		Tap("0_1");
		Wait(0.5f);
		// Escaping while the coins still count must credit them all: 570 plus 30 gives 600.
		Escape();
		Wait(0.1f);
		Assert.Equal(600, Player.numCoinHints);
		Assert.Empty(EngineHost.Exceptions);
	}
}
