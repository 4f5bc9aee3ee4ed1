using UnityEngine;
using Xunit;

public class SpellingTests : Game
{
	[Fact]
	public void ARightAnswerGrowsTheStreakSavesTheIndexAndPaysFourCoins()
	{
		PlayToWall();
		OpenLayer();
		Assert.Equal("D.........", AnswerRow());
		Spell("ARTHVADER");
		Assert.Equal("DARTHVADER", AnswerRow());
		Wait(4f);
		Assert.Equal(2, Player.gameStrike);
		Assert.Equal(1, Player.currentQuestionIndex);
		Assert.Equal(504, Player.numCoinHints);
		Assert.True(Find("WinLinePopup").activeInHierarchy);
		Assert.Empty(EngineHost.Exceptions);
	}
}
