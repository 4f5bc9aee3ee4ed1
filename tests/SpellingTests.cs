/*
 * Plays to the wall, opens the spelling layer and types letters by tapping tiles. The answer row
 * is read as a string with dots for empty slots, and the letter grid as the labels of up to 14
 * tiles. The checks cover a win and the move to the next picture, returning a tapped letter, and
 * the red shake of a wrong row.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SpellingTests : Game
{
	[Fact]
	public void ARightAnswerGrowsTheStreakSavesTheIndexAndPaysFourCoins()
	{
		PlayToWall();
		OpenLayer();
		// D is prefilled, which leaves nine slots for ARTHVADER.
		Assert.Equal("D.........", AnswerRow());
		Spell("ARTHVADER");
		Assert.Equal("DARTHVADER", AnswerRow());
		// After 4 s the win has settled: strike goes from 1 to 2, the question index from 0 to 1,
		// and coins from the first-run 500 to 504.
		Wait(4f);
		Assert.Equal(2, Player.gameStrike);
		Assert.Equal(1, Player.currentQuestionIndex);
		Assert.Equal(504, Player.numCoinHints);
		Assert.True(Find("WinLinePopup").activeInHierarchy);
		Assert.Empty(EngineHost.Exceptions);

		// Next returns to the wall, which slides the next picture in from the right.
		Tap("Next_Button");
		Assert.NotNull(Find("BG0"));
		Assert.Null(Find("InGameLayer"));
		Wait(0.6f);
		Transform next = Find("BG1").transform;
		// At 0.6 s the next picture is still past x = 900 on the right; by 2.8 s it rests at 0 and
		// BG0 is gone.
		Assert.True(next.localPosition.x > 900);
		Wait(2.2f);
		Assert.Equal(0f, next.localPosition.x);
		Assert.Null(Find("BG0"));
		OpenLayer();
		Assert.Equal("...........", AnswerRow());
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void ATappedLetterGoesBackAndAWrongRowTurnsRedAndShakesBackIntoPlace()
	{
		PlayToWall();
		OpenLayer();
		Spell("R");
		Assert.Equal("DR........", AnswerRow());
		// ansTiles1 holds the typed R; tapping it returns R to the grid, which then shows two R
		// tiles.
		Tap("ansTiles1");
		Assert.Equal("D.........", AnswerRow());
		Assert.Equal(2, GridLetters().Count(letter => letter == 'R'));

		List<Transform> tiles = Find("Panel").GetComponent<AnswerTilesManager>().arrAnsTileGameObjWithSpesialChar;
		float[] rest = tiles.Select(t => t.localPosition.x).ToArray();
		// ARTHVADRE fills every slot but is misspelt, so every tile turns red and at least one
		// moves off its rest position; after 0.7 s all are back and the question has not advanced.
		Spell("ARTHVADRE");
		Assert.All(tiles, t => Assert.Equal(Color.red, t.GetComponentInChildren<UILabel>().color));
		Assert.Contains(tiles, t => t.localPosition.x != rest[tiles.IndexOf(t)]);
		Wait(0.7f);
		Assert.Equal(rest, tiles.Select(t => t.localPosition.x).ToArray());
		Assert.Equal(0, Player.currentQuestionIndex);
		Assert.Empty(EngineHost.Exceptions);
	}

	string GridLetters()
	{
		// Joins the labels of QusTile0 to QusTile13 and skips tiles that are not present.
		return string.Concat(Enumerable.Range(0, 14).Select(i => Find("QusTile" + i))
			.Where(t => t != null).Select(t => t.GetComponentInChildren<UILabel>().text));
	}
}
