// The player's builders for the two spelling screens: the in-game wall (WOF_InGameScript) and the
// six-frame board (WallOfFameManager), with their prefabs for tiles, wall backgrounds, coins and
// store rows.
using System.Linq;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	/// <summary>The answer tile: a sprite and a letter, tapped to send the letter back.</summary>
	static GameObject AnswerTilePrefab()
	{
		GameObject tile = EngineHost.MakePrefab("AnsTile");
		Sprite("Background", tile, "questionTile", 0, 0, 64, 68);
		Label("Label", tile).GetComponent<UILabel>().color = Color.black;
		tile.Add<AnswerTileScript>();
		tile.Add<UIButtonScale>();
		tile.Tween<TweenScale>();
		return tile;
	}

	/// <summary>The letter grid QusTile0..QusTile13 in QusGrid, each reporting to the Panel.</summary>
	static GameObject[] LetterGrid(GameObject parent, GameObject panel, out GameObject grid)
	{
		// The grid sits at (-300, -420) under the given parent. With maxPerLine 7 and 100-unit
		// cells, NGUI's UIGrid lays the fourteen tiles out as two lines of seven: QusTile0 to
		// QusTile6, then QusTile7 to QusTile13. With throws MissingFieldException if any name here
		// is not a field of UIGrid or one of its base types.
		grid = Obj("QusGrid", parent, -300, -420);
		grid.Add<UIGrid>().With(new { cellWidth = 100f, cellHeight = 100f, maxPerLine = 7 });
		grid.Tween<TweenPosition>();
		// The tile names come from the index, so they run QusTile0 to QusTile13 with no gaps, and
		// a tile is found by that exact name.
		GameObject[] tiles = new GameObject[14];
		for (int i = 0; i < tiles.Length; i++)
		{
			tiles[i] = Obj("QusTile" + i, grid);
			Sprite("Background", tiles[i], "questionTile", 0, 0, 90, 90);
			Label("Label", tiles[i]);
			// Each tile reports to the Panel's transform. Both callers also add AnswerTilesManager
			// and their screen script to that same Panel.
			tiles[i].Add<QuestionTileScript>().panelManager = panel.transform;
			tiles[i].Tween<TweenScale>();
		}
		// The tiles go back in index order, and the grid goes back through the out parameter, so
		// the caller can hand both to its screen script.
		return tiles;
	}

	static AnswerTilesManager AnswerTiles(GameObject panel)
	{
		// One prefab object fills all three fields, so ansTile, ansTileForBomber and
		// wallOfFrameAnsTile all refer to the same answer tile.
		GameObject tile = AnswerTilePrefab();
		return panel.Add<AnswerTilesManager>().With(new { ansTile = tile, ansTileForBomber = tile, wallOfFrameAnsTile = tile });
	}

	/// <summary>One wall background: pillars, posts, floor, cloth, the picture frame, "Guess who"
	/// and the level number, each with the tween WOF_BGMoveSprite plays.</summary>
	static GameObject WallPrefab()
	{
		GameObject wall = EngineHost.MakePrefab("WallBG");
		// FrameContainer holds the picture Frame at y 150 and gets only a scale tween. It is
		// handed over separately as m_FrameContainer rather than through pieces, so it gets no
		// position tween.
		GameObject frameContainer = Obj("FrameContainer", wall, 0, 150);
		frameContainer.Tween<TweenScale>();
		Obj("Frame", frameContainer, 0, 0, 430, 430).Add<UITexture>();
		GameObject guessWho = Sprite("GuessWho", wall, "guess_who", 0, -150, 300, 80);
		guessWho.Add<UISpriteAnimation>();
		GameObject levelNumber = Sprite("ShowLevelNumber", wall, "level_badge", 0, 450, 120, 80);
		Label("LabelNumber", levelNumber);
		// The first seven entries are read back by index in the With call below, so reordering or
		// inserting here changes which object each field gets. levelNumber is listed eighth only
		// so it also gets a position tween; GuessWho is left out and gets none.
		GameObject[] pieces =
		{
			Sprite("Clothe", wall, "clothe", 0, 560, 960, 120),
			Obj("Color_Bg", wall, 0, 0, 960, 1280),
			Sprite("FlooTile", wall, "floor", 0, -560, 960, 160),
			Sprite("LeftGoldenPost", wall, "golden_post", -330, 0, 40, 600),
			Sprite("LeftPillar", wall, "pillar", -420, 0, 120, 1280),
			Sprite("RightGoldenPost", wall, "golden_post", 330, 0, 40, 600),
			Sprite("RightPillar", wall, "pillar", 480, 0, 120, 1280),
			levelNumber,
		};
		// Every piece gets a TweenPosition that Build.Tween adds disabled, so nothing moves until
		// WOF_BGMoveSprite plays it.
		foreach (GameObject piece in pieces)
		{
			piece.Tween<TweenPosition>();
		}
		wall.Tween<TweenPosition>();
		// Each property name must match a field on WOF_BGMoveSprite or its bases, or With throws
		// MissingFieldException while the scene is being built.
		wall.Add<WOF_BGMoveSprite>().With(new
		{
			m_Clothe = pieces[0],
			m_Color_Bg = pieces[1],
			m_FlooTile = pieces[2],
			m_FrameContainer = frameContainer,
			m_GuessWho = guessWho,
			m_LeftGoldenPost = pieces[3],
			m_LeftPillar = pieces[4],
			m_RightGoldenPost = pieces[5],
			m_RightPillar = pieces[6],
			m_ShowLevelNumber = levelNumber,
		});
		return wall;
	}

	/// <summary>The coin store popup, hidden until CoinStoreButton opens it.</summary>
	static GameObject StorePopup(GameObject root)
	{
		GameObject store = Obj("Store", root, 0, 0);
		// The row is a separate prefab and is not placed under the store. Its PriceButton holds a
		// Tick_Mark that starts inactive, a PriceLabel and a Background, and its QuantityButton
		// holds the title and subtitle labels.
		GameObject row = EngineHost.MakePrefab("StoreRow");
		GameObject rowBody = Obj("Row", row);
		GameObject price = Obj("PriceButton", rowBody, 180, 0);
		Sprite("Tick_Mark", price, "tick", 0, 0, 50, 50).SetActive(false);
		Label("PriceLabel", price);
		Sprite("Background", price, "price_button", 0, 0, 150, 70);
		GameObject quantity = Obj("QuantityButton", rowBody, -100, 0);
		Label("TitleLabel", quantity, "", 0, 20);
		Label("SubTitleLabel", quantity, "", 0, -20);
		Sprite("LineSeparator", row, "line", 0, -75, 500, 2);
		GameObject list = Obj("StoreItemList", store);
		list.Add<UITable>();
		store.Add<WOF_StoreScript>().With(new
		{
			m_StoreItemList = list,
			m_StoreItemRow = row,
			m_ClosedButton = Button("StoreClosedButton", store, "X"),
			m_Store_BG = Sprite("Store_BG", store, "popup_bg", 0, 0, 600, 700),
			m_Shop_Flag = Sprite("Shop_Flag", store, "shop_flag", 0, 0, 100, 60),
		});
		// The store is hidden only after its script and children are set up, so every reference
		// above points at objects inside an inactive tree.
		store.SetActive(false);
		return store;
	}

	static GameObject SharePopup(GameObject root)
	{
		// The share popup gets a disabled position tween and starts inactive.
		GameObject share = Obj("SharePopUp", root);
		share.Add<WOF_SharePopUpScriptManager>().With(new
		{
			m_FacebookButton = Button("FacebookButton", share, "Facebook", -150, 0),
			m_TwitterButton = Button("TwitterButton", share, "Twitter", 150, 0),
			m_ClosedButton = Button("ShareClosedButton", share, "X", 250, 100),
			m_TextContainer = Label("TextContainer", share, "Ask your friends", 0, 100),
			m_PopupBg = Sprite("PopupBg", share, "popup_bg", 0, 0, 720, 300),
		});
		share.Tween<TweenPosition>();
		share.SetActive(false);
		return share;
	}

	/// <summary>A popup sliding up from below: its background, its text and its buttons.</summary>
	static GameObject Popup(string name, GameObject parent)
	{
		// The popup starts at y -960, below the view, with a disabled TweenPosition to move it.
		GameObject popup = Obj(name, parent, 0, -960);
		Sprite("Bg", popup, "popup_bg", 0, 0, 960, 256);
		Label("Label", popup);
		popup.Tween<TweenPosition>();
		return popup;
	}

	static GameObject InAppPopupPrefab()
	{
		GameObject popup = EngineHost.MakePrefab("InAppPopup");
		popup.Add<WOF_InAppPopupScript>().With(new
		{
			m_CloseButton = Button("CloseButton", popup, "X"),
			m_OkButton = Button("OkButton", popup, "Ok"),
			m_Title = Label("Title", popup, "Coins"),
			m_Descriptionl = Label("Description", popup, "Buy coins in the store"),
		});
		return popup;
	}

	/// <summary>
	/// This adds a stopped tween and returns the same object, so a button can be built and given
	/// its tween inline inside an initializer.
	/// </summary>
	static GameObject Slide<T>(GameObject go) where T : UITweener
	{
		go.Tween<T>();
		return go;
	}

	static void InGame()
	{
		// If the scene is loaded on its own and no LoopBGSoundManager is active, this makes one.
		KeepMusic();
		GameObject root = Root();
		GameObject panel = Obj("Panel", root);
		GameObject layer = Obj("InGameLayer", root);
		// The collider is 430 by 430, the same as the ActorImage texture placed inside this
		// container.
		GameObject container = Obj("ActorImageContainer", layer, 0, 250);
		container.Add<UIAnchor>().relativeOffset = new Vector2(0, 0.195f);
		container.Add<BoxCollider>().size = new Vector3(430, 430, 0);
		GameObject grid;
		GameObject[] tiles = LetterGrid(layer, panel, out grid);
		GameObject hintPopup = Popup("HintPopup", layer);
		Sprite("Plot_Icon", hintPopup, "plot_icon", -400, 128, 80, 80);
		Sprite("PlotHintClosedButton", hintPopup, "close_button", 400, 128, 60, 60);
		GameObject winLine = Popup("WinLinePopup", layer);
		Sprite("Next_Button", Obj("Next_Button_Anchor", winLine, 300, -80), "next_button", 0, 0, 120, 60);
		GameObject coinStore = Slide<TweenPosition>(Button("CoinStoreButton", layer, "", 250, 560));
		// The hero gets an alpha tween on top of the animation and position tween that Hero adds.
		GameObject hero = Hero(root, -350);
		hero.Tween<TweenAlpha>();
		GameObject completed = Obj("GameCompletedScreen", root);
		Label("Label", completed, "You have completed every level!");
		// This puts AnswerTilesManager on the Panel, the same object WOF_InGameScript goes on next
		// and the one each QuestionTileScript points to.
		AnswerTiles(panel);
		// StorePopup and SharePopup are built inactive, and Transparent_BG is hidden through
		// Hidden. Coin, WallBG and InAppPopup are prefabs and are not placed under the root.
		panel.Add<WOF_InGameScript>().With(new
		{
			m_WOF_StorePrefab = StorePopup(root),
			m_Coin_Prefab = CoinPrefab(),
			m_BackButtonGoToMainMenu = Button("BackButton", root, "Back", -300, 580),
			m_GameCompletedScreen = completed,
			m_SharePopUpContainer = SharePopup(root),
			m_StumblingHero = hero,
			m_WOF_imGamePrefab = WallPrefab(),
			m_QusGrid = grid,
			arrQusTileGameObj = tiles,
			m_InGameLayer = layer,
			m_PauseButton = Slide<TweenPosition>(Button("PauseButton", layer, "Pause", -300, 580)),
			m_ActorImage = Obj("ActorImage", container, 0, 0, 430, 430).Add<UITexture>(),
			m_PlotHintButton = Slide<TweenPosition>(Button("PlotHintButton", layer, "Plot", -250, -180)),
			m_HintPopup = hintPopup,
			m_WinLinePopup = winLine,
			m_RevealHintButton = Slide<TweenPosition>(Button("RevealHintButton", layer, "Reveal", 250, -180)),
			m_ShareButton = Slide<TweenPosition>(Button("ShareButton", layer, "Share", 250, 420)),
			m_Color_Bg = Obj("Color_Bg", layer, 0, 0, 720, 1280).Add<UITexture>(),
			m_CoinStoreButton = coinStore,
			m_ContinueButton = Button("ContinueButton", layer, "Continue", 0, -500),
			m_RedCrossButton = Button("RedCrossButton", layer, "X", 300, 400),
			m_ActorImageContainer = container,
			m_ZoomPlotHint = Button("ZoomPlotHint", layer, "Plot", -250, -500),
			m_ZoomRevealHint = Button("ZoomRevealHint", layer, "Reveal", 250, -500),
			m_Transparent_BG = Hidden(Obj("Transparent_BG", layer, 0, 0, 720, 1280)),
			m_SoundManager = Sounds(root),
			Prefab_InAppPopup = InAppPopupPrefab(),
		});
		Obj("DFPAdHandler", root).Add<DFPAdHandler>();
	}

	static void WallOfFame()
	{
		GameObject root = Root();
		GameObject panel = Obj("Panel", root);
		GameObject frames = Obj("FrameContainer", root);
		GameObject layer = Obj("InGameLayer", root);
		GameObject grid;
		GameObject[] tiles = LetterGrid(layer, panel, out grid);
		// For frame i the column is i % 3 and the row is i / 3. For example, i = 4 gives x = -240
		// + 240 = 0 and y = 300 - 300 = 0, while Frame_0 sits at (-240, 300).
		GameObject[] frameBg = Enumerable.Range(0, 6).Select(i => Sprite("Frame_" + i, frames, "frame", -240 + 240 * (i % 3), 300 - 300 * (i / 3), 240, 240)).ToArray();
		AnswerTiles(panel);
		// arrActorImage and arrTitleBg are built from frameBg in its order, so index i of each
		// array belongs to Frame_i. Each frame also gets its own child named "ActorImage".
		panel.Add<WallOfFameManager>().With(new
		{
			m_BGTextureWhite = Obj("BG_White", root, 0, 0, 720, 1280).Add<UITexture>(),
			m_FrameContainer = frames,
			arrQusTileGameObj = tiles,
			m_InGameLayer = layer,
			m_PauseButton = Button("PauseButton", layer, "Back", -300, 580),
			m_ActorImage = Obj("ActorImage", layer, 0, 250, 400, 400).Add<UITexture>(),
			arrActorImage = frameBg.Select(f => Obj("ActorImage", f).Add<UITexture>()).ToArray(),
			arrFrameBg = frameBg,
			arrTitleBg = frameBg.Select(f => Sprite("TitleBg", f, "emptySlot", 0, -130, 200, 30)).ToArray(),
		});
	}
}
