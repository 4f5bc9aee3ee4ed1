using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class AnswerRuleTests : Game
{
	[Fact]
	public void AnswersBreakIntoCentredLinesWithADashInsideAWordLongerThanTen()
	{
		PlayToWall();
		OpenLayer();
		Assert.Equal(new[] { "ansTiles0 ansTiles1 ansTiles2 ansTiles3 ansTiles4", "ansTiles6 ansTiles7 ansTiles8 ansTiles9 ansTiles10" }, Lines());

		OpenPicture(1);
		Assert.Equal(new[] { "ansTiles0 ansTiles1 ansTiles2 ansTiles3 ansTiles4 ansTiles5 ansTiles6 ansTiles7 ansTiles8 DashTile", "ansTiles10 ansTiles11" }, Lines());
		Assert.Equal("-", Text("DashTile"));
		Assert.Equal(11, Find("Panel").GetComponent<AnswerTilesManager>().arrAnsTileGameObj.Count);

		// Two short words share a line with one empty slot between them; the third breaks.
		OpenPicture(2);
		Assert.Equal(new[] { "ansTiles0 ansTiles1 ansTiles2 ansTiles4 ansTiles5 ansTiles6", "ansTiles8 ansTiles9 ansTiles10 ansTiles11 ansTiles12 ansTiles13" }, Lines());
		float step = Find("ansTiles1").transform.localPosition.x - Find("ansTiles0").transform.localPosition.x;
		Assert.Equal(2 * step, Find("ansTiles4").transform.localPosition.x - Find("ansTiles2").transform.localPosition.x, 2);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ARevealIsStoredAtItsAnswerPositionAndClearedByARightAnswer()
	{
		PlayToWall();
		OpenLayer();
		// A wrong R at position 1 and the A after it both go back; the A comes in frozen at 1.
		Spell("RA");
		Assert.Equal("DRA.......", AnswerRow());
		Tap("RevealHintButton");
		Answer("Yes");
		Assert.Equal("DA........", AnswerRow());
		Assert.Equal("DA________", new string(Player.arrRevealChar));
		Assert.Equal("DA________", StoredReveal());
		Spell("RTHVADER");
		Assert.Null(Player.arrRevealChar);
		Assert.Equal("", StoredReveal());

		// BEETLEJUICE: the position counts letters only, not the dash tile after the ninth.
		Wait(4f);
		Tap("Next_Button");
		Wait(3f);
		OpenLayer();
		Spell("BEETLEJUI");
		Tap("RevealHintButton");
		Assert.Equal("BEETLEJUIC.", AnswerRow());
		Assert.Equal("_________C_", StoredReveal());
		Wait(0.2f);
		Tap("PauseButton");
		OpenLayer();
		Assert.Equal(".........C.", AnswerRow());
		Spell("BEETLEJUIE");
		Assert.Equal(2, Player.currentQuestionIndex);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void HintsNeedSixtyCoinsElseOpenTheStoreAndAreFreeForUnlimitedPlayers()
	{
		PlayToWall();
		Player.numCoinHints = 60;
		OpenLayer();
		Tap("RevealHintButton");
		Answer("Yes");
		Assert.Equal(0, Player.numCoinHints);
		Assert.Equal("DA........", AnswerRow());

		Tap("PlotHintButton");
		Assert.Null(Etcetera.PendingAlert);
		Assert.NotNull(Find("Store"));
		Assert.Null(Find("HintPopup/Label"));
		Assert.Equal(0, Player.numCoinHints);
		Tap("StoreClosedButton");
		Wait(1f);

		Player.isUnlimited = true;
		Tap("PlotHintButton");
		Assert.Null(Etcetera.PendingAlert);
		Assert.NotNull(Find("HintPopup/Label"));
		Tap("PlotHintClosedButton");
		Tap("RevealHintButton");
		Assert.Null(Etcetera.PendingAlert);
		Assert.Equal("DAR.......", AnswerRow());
		Assert.Equal(0, Player.numCoinHints);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OnlyARightAnswerGrowsTheStreakAndTheSavedPictureWhereARestartResumes()
	{
		PlayToWall();
		OpenLayer();
		// Closing the layer right after a letter must not judge the emptied row as right.
		Tap("QusTile0");
		Tap("PauseButton");
		Wait(0.5f);
		Assert.Equal(0, Player.currentQuestionIndex);
		Assert.Equal(1, Player.gameStrike);

		OpenLayer();
		Spell("ARTHVADER");
		Assert.Equal(1, Player.currentQuestionIndex);
		Assert.Equal(2, Player.gameStrike);

		Start("WOF_InGameScene");
		Wait(1.6f);
		Assert.Null(Find("BG0"));
		Assert.Equal("2", Text("BG1/ShowLevelNumber/LabelNumber"));
		OpenLayer();
		Assert.Equal("...........", AnswerRow());
		Assert.Equal(1, Player.currentQuestionIndex);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>Restarts the in-game scene at that picture of level 1 and opens its layer.</summary>
	void OpenPicture(int index)
	{
		Player.currentQuestionIndex = index;
		Player.arrRevealChar = null;
		Start("WOF_InGameScene");
		Wait(1.6f);
		OpenLayer();
	}

	/// <summary>The answer tiles' names, one string a line, each line checked to be centred.</summary>
	string[] Lines()
	{
		List<Transform> tiles = Find("Panel").GetComponent<AnswerTilesManager>().arrAnsTileGameObjWithSpesialChar;
		return tiles.GroupBy(t => t.localPosition.y).OrderByDescending(line => line.Key).Select(line =>
		{
			Assert.InRange(line.First().localPosition.x + line.Last().localPosition.x, -2f, 2f);
			return string.Join(" ", line.Select(t => t.name));
		}).ToArray();
	}

	static string StoredReveal()
	{
		return LocalStorage.Instance.GetString(Constants.ARR_REVEAL_CHAR);
	}
}
