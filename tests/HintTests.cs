/*
 * Checks the reveal-letter, plot-hint and picture-zoom hints in the question layer. Most of the
 * work is on the first picture, whose tiles start as D followed by nine empties and are completed
 * by ARTHVADER. The tests read coins from Player, letters through AnswerRow and confirmations
 * through Etcetera.PendingAlert. Each test ends by asserting that no exceptions were recorded.
 */
using UnityEngine;
using Xunit;

public class HintTests : Game
{
	/// <summary>
	/// The label colour expected on a revealed, frozen letter.
	/// </summary>
	static readonly Color Green = new Color(0.08f, 0.73f, 0.145f);

	[Fact]
	public void RevealAsksOnceThenPlacesAFrozenGreenLetterKeptForTheQuestion()
	{
		PlayToWall();
		OpenLayer();
		// The first reveal of a question asks for confirmation and charges 60 only after Yes: 500
		// becomes 440.
		Tap("RevealHintButton");
		Assert.Equal("Reveal a Letter", Etcetera.PendingAlert.title);
		Assert.Equal(500, Player.numCoinHints);
		Answer("Yes");
		Assert.Equal(440, Player.numCoinHints);
		Assert.Equal("DA........", AnswerRow());
		AnswerTileScript revealed = Find("ansTiles1").GetComponent<AnswerTileScript>();
		Assert.True(revealed.bIsFreezed);
		Assert.Equal(Green, revealed.GetComponentInChildren<UILabel>().color);
		// Tapping a frozen tile does not send its letter back.
		Tap("ansTiles1");
		Assert.Equal("DA........", AnswerRow());

		Tap("RevealHintButton");
		// A later reveal on the same question skips the alert but still charges 60: 440 becomes
		// 380.
		Assert.Null(Etcetera.PendingAlert);
		Assert.Equal(380, Player.numCoinHints);
		Assert.Equal("DAR.......", AnswerRow());

		Wait(1f);
		Tap("PauseButton");
		// The app restarts: the reveals are read back from storage, and the first reveal asks again.
		Settings.sharedObject = null;
		PlayToWall();
		OpenLayer();
		Assert.Equal("DAR.......", AnswerRow());
		// The reloaded reveal at position 2 keeps the frozen colour too.
		Assert.Equal(Green, Find("ansTiles2").GetComponentInChildren<UILabel>().color);

		// The needed T sits in a later tile, past a letter sent back: it is brought here.
		Spell("HT");
		Tap("ansTiles3");
		Tap("RevealHintButton");
		Answer("Yes");
		Assert.Equal("DART......", AnswerRow());
		Assert.True(Find("ansTiles3").GetComponent<AnswerTileScript>().bIsFreezed);

		// 59 is one short of the 60 cost, so the reveal opens the store without an alert and
		// changes neither coins nor letters.
		Player.numCoinHints = 59;
		Tap("RevealHintButton");
		Assert.Null(Etcetera.PendingAlert);
		Assert.NotNull(Find("Store"));
		Assert.Equal(59, Player.numCoinHints);
		Assert.Equal("DART......", AnswerRow());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ARevealLeavesALaterFrozenTileWithTheSameLetterInPlace()
	{
		PlayToWall();
		OpenLayer();
		Spell("ARTHV");
		Tap("RevealHintButton");
		Answer("Yes");
		Assert.Equal("DARTHVA...", AnswerRow());
		Tap("ansTiles1");
		Spell("E");
		Tap("RevealHintButton");
		// The A frozen at position 6 is not moved; the reveal puts a new A in place of the wrong E
		// at position 1 and freezes that tile instead.
		Assert.Equal("DARTHVA...", AnswerRow());
		Assert.True(Find("ansTiles1").GetComponent<AnswerTileScript>().bIsFreezed);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ThePlotHintCostsSixtyOnceAndIsFreeUntilTheNextRightAnswer()
	{
		PlayToWall();
		OpenLayer();
		Tap("PlotHintButton");
		Assert.Equal("Hint", Etcetera.PendingAlert.title);
		Answer("Yes");
		// Yes charges 60 (500 to 440) and opens the hint popup, hiding the plot button and the
		// letter grid while it is up.
		Assert.Equal(440, Player.numCoinHints);
		Assert.StartsWith("An armoured dark lord", Text("HintPopup/Label"));
		Assert.Null(Find("PlotHintButton"));
		Assert.Null(Find("QusGrid"));
		Wait(0.9f);
		// The popup rests at y -512 while open and at -960 once closed.
		Assert.Equal(-512f, Find("HintPopup").transform.localPosition.y);
		Tap("PlotHintClosedButton");
		Assert.NotNull(Find("PlotHintButton"));
		Assert.NotNull(Find("QusGrid"));
		Wait(0.6f);
		Assert.Equal(-960f, Find("HintPopup").transform.localPosition.y);

		Tap("PlotHintButton");
		// The hint is now free for the rest of this question: no alert, and coins stay at 440.
		Assert.Null(Etcetera.PendingAlert);
		Assert.Equal(440, Player.numCoinHints);
		Assert.NotNull(Find("HintPopup/Label"));
		// Paused with the hint open, the layer reopens with the store button and the hint at hand.
		Tap("PauseButton");
		OpenLayer();
		Assert.NotNull(Find("CoinStoreButton"));
		Wait(1f);
		float tileY = Find("ansTiles0").transform.localPosition.y;
		Tap("ActorImageContainer");
		Tap("ZoomPlotHint");
		Assert.NotNull(Find("HintPopup/Label"));
		Tap("PlotHintClosedButton");
		Wait(0.4f);
		Tap("ActorImageContainer");
		// Closing the hint from the zoomed view and tapping the picture again returns the tiles to
		// where they were.
		Assert.Equal(tileY, Find("ansTiles0").transform.localPosition.y);

		Spell("ARTHVADER");
		Wait(4f);
		Tap("Next_Button");
		Wait(3f);
		OpenLayer();
		Tap("PlotHintButton");
		// Solving took coins from 440 to 444, and the next question's plot hint charges
		// PLOT_CONSUMED_COINS again.
		Assert.Equal(444 - Constants.PLOT_CONSUMED_COINS, Player.numCoinHints);
		Assert.StartsWith("A recently deceased couple", Text("HintPopup/Label"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TappingThePictureZoomsInWithTheZoomHintsAndASecondTapZoomsBack()
	{
		PlayToWall();
		OpenLayer();
		Wait(1f);
		Transform picture = Find("ActorImageContainer").transform;
		Transform firstTile = Find("ansTiles0").transform;
		float tileY = firstTile.localPosition.y;
		Tap("ActorImageContainer");
		// One tap zooms the picture to 1.2 and swaps the hint and pause buttons for the zoom
		// hints. It also moves the answer tiles 200 down; the second tap undoes all of it.
		Assert.Equal(new Vector3(1.2f, 1.2f, 1.2f), picture.localScale);
		Assert.NotNull(Find("ZoomPlotHint"));
		Assert.NotNull(Find("ZoomRevealHint"));
		Assert.Null(Find("PlotHintButton"));
		Assert.Null(Find("RevealHintButton"));
		Assert.Null(Find("PauseButton"));
		Assert.Equal(tileY - 200, firstTile.localPosition.y);

		Wait(0.4f);
		Tap("ActorImageContainer");
		Assert.Equal(Vector3.one, picture.localScale);
		Assert.Null(Find("ZoomPlotHint"));
		Assert.Null(Find("ZoomRevealHint"));
		Assert.NotNull(Find("PlotHintButton"));
		Assert.NotNull(Find("RevealHintButton"));
		Assert.Equal(tileY, firstTile.localPosition.y);
		Assert.Empty(EngineHost.Exceptions);
	}
}
