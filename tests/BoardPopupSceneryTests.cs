/*
 * Plays through the wall-of-fame board, the in-app popup prefab and the wall's slide animation.
 * After each tap or wait it checks the state and timing of the scene objects. Every test ends by
 * asserting that the engine recorded no exceptions.
 */
using UnityEngine;
using Xunit;

public class BoardPopupSceneryTests : Game
{
	[Fact]
	public void TheBoardShowsSixPicturesAndARightAnswerFillsThatFramesSlot()
	{
		Start("WOF_MainMenuScene");
		Wait(1f);
		Start("WOF_WallOfFameScene");
		Wait(1.2f);
		for (int i = 0; i < 6; i++)
		{
			Assert.NotNull(Find("Frame_" + i + "/ActorImage").GetComponent<UITexture>().mainTexture);
		}
		Tap("Frame_3");
		Assert.Null(Find("Frame_3"));
		Wait(1f);
		// Five dots: the picture's answer starts as five empty tiles.
		Assert.Equal(".....", AnswerRow());
		Spell("SHRKE");
		// Tapping a filled answer tile empties it, so the wrong K and E go back and SHR.. remains.
		Tap("ansTiles3");
		Tap("ansTiles4");
		Assert.Equal("SHR..", AnswerRow());
		Spell("EK");
		Wait(2.5f);
		// After a right answer and 2.5 s, the tapped frame is shown again with its title slot
		// filled, while a frame never answered stays empty.
		Assert.True(Find("Frame_3").activeInHierarchy);
		Assert.Equal("filledSlot", Find("Frame_3/TitleBg").GetComponent<UISprite>().spriteName);
		Assert.Equal("emptySlot", Find("Frame_0/TitleBg").GetComponent<UISprite>().spriteName);
		Tap("Frame_0");
		// Pausing from a frame opened without an answer closes the layer and leaves that slot
		// empty.
		Tap("PauseButton");
		Assert.NotNull(Find("Frame_0"));
		Assert.Null(Find("InGameLayer"));
		Assert.Equal("emptySlot", Find("Frame_0/TitleBg").GetComponent<UISprite>().spriteName);

		// Paused straight after a right answer, or after a letter, only the answered frame fills.
		Tap("Frame_5");
		Wait(1f);
		Spell("GOLLUM");
		Tap("PauseButton");
		Tap("Frame_0");
		Wait(1f);
		Tap("QusTile0");
		Tap("PauseButton");
		Wait(2.5f);
		Assert.Equal("filledSlot", Find("Frame_5/TitleBg").GetComponent<UISprite>().spriteName);
		Assert.Equal("emptySlot", Find("Frame_0/TitleBg").GetComponent<UISprite>().spriteName);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void EitherButtonOfTheInAppPopupRemovesIt()
	{
		PlayToWall();
		GameObject prefab = Find("Panel").GetComponent<WOF_InGameScript>().Prefab_InAppPopup;
		GameObject first = (GameObject)Object.Instantiate(prefab);
		Wait(0.1f);
		Tap("CloseButton");
		// Unity's overloaded comparison is used here: the popup still exists right after the tap
		// and compares equal to null once a 0.1 s wait has passed.
		Assert.True(first != null);
		Wait(0.1f);
		Assert.True(first == null);
		GameObject second = (GameObject)Object.Instantiate(prefab);
		Wait(0.1f);
		Tap("OkButton");
		Wait(0.1f);
		Assert.True(second == null);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void TheWallSlidesOutSnapsBackAndAMoveOnDestroysTheOldWall()
	{
		PlayToWall();
		GameObject wall = Find("BG0");
		Transform pillar = Find("BG0/LeftPillar").transform;
		Tap("Frame");
		Wait(1.5f);
		Assert.Null(Find("BG0/GuessWho"));
		Assert.Null(Find("BG0/LeftGoldenPost"));
		Wait(0.5f);
		// Midway through the slide-out, the pillar lies within these bounds, short of its resting
		// x of -420.
		Assert.InRange(pillar.localPosition.x, -564f, -421f);
		Wait(0.5f);
		Assert.False(pillar.gameObject.activeSelf);
		Wait(1.5f);
		Tap("PauseButton");
		Assert.True(pillar.gameObject.activeInHierarchy);
		Assert.Equal(-420f, pillar.localPosition.x);
		Assert.NotNull(Find("BG0/GuessWho"));
		Assert.NotNull(Find("BG0/Clothe"));

		// Snapped back before a slide-out has ended, the pieces stay shown.
		WOF_BGMoveSprite move = wall.GetComponent<WOF_BGMoveSprite>();
		// Snaps back 0.5 s into a slide-out, before it has ended; the pillar must still be shown
		// after the remaining time.
		move.ActionOutOnElement(0.5f, 1f);
		Wait(0.5f);
		move.ActionInOnElement();
		Wait(1.1f);
		Assert.True(pillar.gameObject.activeInHierarchy);

		// Setting these fields starts one move. x stays at 0 through the 0.5 s delay and reaches
		// -960 after the 1 s duration. Because isDestroy is set, the wall is destroyed one wait
		// later.
		move.v3_From = Vector3.zero;
		move.v3_To = new Vector3(-960, 0, 0);
		move.delay = 0.5f;
		move.duration = 1f;
		move.isDestroy = true;
		move.isMove = true;
		Wait(0.5f);
		Assert.Equal(0f, wall.transform.localPosition.x);
		Wait(1.1f);
		Assert.Equal(-960f, wall.transform.localPosition.x);
		Assert.True(wall != null);
		Wait(0.1f);
		Assert.True(wall == null);
		Assert.Empty(EngineHost.Exceptions);
	}
}
