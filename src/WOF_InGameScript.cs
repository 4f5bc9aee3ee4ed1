/*
 * Runs one level of a picture-guessing game: a hero character walks up to a framed picture, a tap
 * opens a layer where the player moves letters from a question grid into answer tiles to spell the
 * answer, and coins pay for a plot hint or a revealed letter. Start reads the level and question
 * index from Settings and then shows the completed screen, resumes the level end, or plays the
 * hero's entry. A correct answer ends in the Next button, which closes the layer through
 * pauseButtontap; checkAnswerStatus then slides in the next picture's background or sends the hero
 * off to the next scene. Fields such as isTouchEnabled, isInGameLayerOpen, isZoomOut and
 * isHintPopupOpen gate the taps, and Settings holds the question index, revealed letters and coin
 * count outside this object. Steps are chained through Invoke by method name and through
 * coroutines with fixed delays, so their timings depend on each other.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WOF_InGameScript : MonoBehaviour {
    /// <summary>
    /// Fixed 960x1280 design size, used for the hero's off-screen start and end positions and for
    /// the hint and win-line popup sizes; the slide-in offsets of the in-game buttons use the real
    /// Screen.width and Screen.height instead.
    /// </summary>
    private float screenW = 960;
    private float screenH = 1280;

    public GameObject m_WOF_StorePrefab;
    public GameObject m_Coin_Prefab;
    public GameObject m_BackButtonGoToMainMenu;
    public GameObject m_GameCompletedScreen;
    public GameObject m_SharePopUpContainer;
    public UIAtlas Atlas_WOF_imGamePrefab;

    public GameObject m_StumblingHero;

    public UIFont AnswerLblFont;

    private GameObject FrameCintainer;

    private GameObject GuessWho;

    private List<GameObject> imGameBGPrefab = new List<GameObject>();
    /// <summary>
    /// Answer-tile x positions saved by inCorrectAnimation so each shake ends where the tile
    /// started. Entries are appended on every wrong answer and cleared only by resetTile, so the
    /// shake reads from index 0, the first positions saved since the last reset.
    /// </summary>
    private List<float> arrAnsTileX = new List<float>();
    /// <summary>
    /// The current background instance. createBg replaces it, and getNextBgPoY, openInGameLayOut,
    /// pauseButtontap and generatingNewBg act on whichever instance it holds at that moment.
    /// </summary>
    GameObject selectedGB;

    private UITexture m_WallOfFrame;

    private Vector3 v3_HeroPos;

    /// <summary>
    /// Rest position of the reveal button, recorded by setRevealButtonPos once the question tiles
    /// are laid out. It stays at the origin until then, and RevealHintButtonTap snaps the button
    /// back to it before rescheduling the hop.
    /// </summary>
    private Vector3 v3_RevealButtonPos = new Vector3(0, 0, 0);

    private string alphabets = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    public GameObject m_WOF_imGamePrefab;

    bool isTouchEnabled;
    private enum HeroAniType { Walk = 0, SubtleStamp = 1, BackPoses = 2, Cheerful = 3, SpinTransition = 4, ButtonPrees = 5, BackRun = 6 };
    public enum HintType { REVEAL = 1, REMOVE = 2, PLOT = 3 };
    private HintType currentUsedHint;
    /// <summary>
    /// True from a correct answer until the Next button is tapped; in the meantime it blocks the
    /// coin store and the picture zoom.
    /// </summary>
    bool answerStatus;
 
    public GameObject m_QusGrid;

    public GameObject[] arrQusTileGameObj;
    public GameObject m_InGameLayer;
    public GameObject m_PauseButton;
    public UITexture m_ActorImage;
    public GameObject m_PlotHintButton;
    public GameObject m_HintPopup;
    public GameObject m_WinLinePopup;
    public GameObject m_RevealHintButton;
    public GameObject m_ShareButton;
    public UITexture m_Color_Bg;
    public GameObject m_CoinStoreButton;

    public GameObject m_ContinueButton;
    StoreItem currStoreItem;
    public GameObject m_RedCrossButton;
    /// <summary>
    /// Set by inCorrectAnimation with the red shake; the next letter taken back out of an answer
    /// tile restores the label colours and clears it.
    /// </summary>
    bool bIsRedMark;
    WallOfFameQuestion currentQuestion;
    private List<WallOfFameQuestion> arrQuestions = new List<WallOfFameQuestion>();
    /// <summary>
    /// Position of the current picture in arrQuestions. On a correct answer Settings receives this
    /// value plus one at once, while this field advances only in generatingNewBg, so a restart in
    /// between resumes at the next picture.
    /// </summary>
    private int iCurrentQuestionIndex;
    private string questionPopulateStr;
    /// <summary>
    /// The answer with spaces removed; populateQuestionTiles overwrites it with the upper-cased
    /// form. Character i is the letter expected in answer tile i by revealTheAnswer and
    /// updateAnswerTileStat.
    /// </summary>
    public string answerComperStr;
    private int numIncorrects;
    /// <summary>
    /// Once true, updateQuestionTileStat and updateAnswerTileStat ignore tile taps;
    /// openInGameLayOut clears it when the layer opens again.
    /// </summary>
    private bool isAnswerCorrect;

    /// <summary>
    /// Rest positions captured by setInGameElementPos each time the layer opens; the slide-in
    /// animations tween the elements back to these.
    /// </summary>
    private Vector3 v3_QusGrid = new Vector3(0, 0, 0);
    private Vector3 v3_ShareButton = new Vector3(0, 0, 0);
    private Vector3 v3_PlotHintButton = new Vector3(0, 0, 0);
    private Vector3 v3_PauseButton = new Vector3(0, 0, 0);
    private Vector3 v3_CoinStoreButton = new Vector3(0, 0, 0);

    private bool isShareButtonActive;

    public GameObject m_ActorImageContainer;
    public GameObject m_ZoomPlotHint;
    public GameObject m_ZoomRevealHint;
    /// <summary>
    /// True while the picture is at its normal size; clickedOnImageZoom sets it false while the
    /// picture is enlarged.
    /// </summary>
    private bool isZoomOut = true;
    public GameObject m_Transparent_BG;

    AnswerTilesManager AnswerTilesManager_Script;

    int MAX_QUESTION;
    /// <summary>
    /// Cursor used by getQuestion, which wraps it to 0 after the last question.
    /// </summary>
    int qIndex;

    int numQuestionsDone;
    /// <summary>
    /// Coins whose fly-to-store animation has started but not yet been credited.
    /// CoinAnimationAndWinLine adds the whole batch up front and showCoinAni subtracts one as each
    /// coin lands.
    /// </summary>
    int iCoinsInFlight;

    bool isInGameLayerOpen;


    /// <summary>
    /// Horizontal distance between one background and the next, set by getNextBgPoY two seconds
    /// after each createBg. generatingNewBg places the new background at +nextBgPoY and slides the
    /// old one to -nextBgPoY.
    /// </summary>
    float nextBgPoY;

    public GameObject m_SoundManager;
    SoundManager soundManager;
    Loop_BG_Sound_Manager loop_BG_Sound_Manager;

	public GameObject Prefab_InAppPopup;

    /// <summary>
    /// Countdown decremented in Update; zoom taps and the Escape key inside the layer are ignored
    /// while it is above zero. It starts at 2 s, is set to 2.5 s when the layer opens and to 0.3 s
    /// after each zoom change.
    /// </summary>
    float fWaitingTimeForZoom = 2;

    private Texture2D texture;

    
    /// <summary>
    /// True while the plot popup is up; it blocks the zoom, the coin store and a second open of the
    /// popup. HidePlotHintPopUp and pauseButtontap clear it.
    /// </summary>
    bool isHintPopupOpen;

    /// <summary>
    /// Set by revealTheAnswer just before it places a letter, so updateAnswerTileStat freezes the
    /// tile it fills when the letter matches; it is cleared only on that match.
    /// </summary>
    bool isFreezed;

    /// <summary>
    /// Wires the scene once. The Back handler and the background come first because the
    /// completed-level branch returns early and still needs both; the other handlers, the questions
    /// and the hero entry are set up only for a playable level.
    /// </summary>
    void Start() {
        m_GameCompletedScreen.SetActive(false);

        setTileAccoredingToScreenSize();

        soundManager = m_SoundManager.GetComponent<SoundManager>();
        loop_BG_Sound_Manager = GameObject.Find("LoopBGSoundManager").GetComponent<Loop_BG_Sound_Manager>();

        UIEventListener.Get(m_BackButtonGoToMainMenu).onClick += BackButtonGoToMainMenuTap;
        nextBgPoY = 0;
        isInGameLayerOpen = false;
        m_InGameLayer.SetActive(false);
        iCurrentQuestionIndex = Settings.get().currentQuestionIndex;

        isAnswerCorrect = false;

        // createBg sets GuessWho, so it must run before the completed-level branch below hides
        // GuessWho.
        createBg(nextBgPoY, 0);

        // A level id past NUMBER_OF_LEVELS means every level is done. Only the completed screen
        // and the Back button stay live, with touch enabled so that Back responds.
        if (Settings.get().currentlevelId > Constants.NUMBER_OF_LEVELS)
        {
            GameCompleted();
            m_StumblingHero.SetActive(false);
            GuessWho.gameObject.SetActive(false);
            isTouchEnabled = true;
            return;
        }
        

        m_ZoomPlotHint.SetActive(false);
        m_ZoomRevealHint.SetActive(false);
        m_ContinueButton.SetActive(false);

        AnswerTilesManager_Script = transform.GetComponent<AnswerTilesManager>();

        UIEventListener.Get(m_PauseButton).onClick += pauseButtontap;
        UIEventListener.Get(m_PlotHintButton).onClick += PlotHintButtonTap;
        UIEventListener.Get(m_RevealHintButton).onClick += RevealHintButtonTap;
        UIEventListener.Get(m_ZoomPlotHint).onClick += PlotHintButtonTap;
        UIEventListener.Get(m_ZoomRevealHint).onClick += RevealHintButtonTap;
        UIEventListener.Get(m_CoinStoreButton).onClick += CoinStoreButtonTap;

        UIEventListener.Get(m_ShareButton).onClick += ShareButtonTpped;

        arrQuestions = WallOfFameQuestion.moviesForLevelId(Settings.get().currentlevelId);
        // MAX_QUESTION is the level's question count and the upper bound for iCurrentQuestionIndex
        // everywhere below.
        MAX_QUESTION = arrQuestions.Count;
        // The level's last picture was solved but the level was left before it advanced (Back
        // during the run-off, or the app closed during the video), so the level end resumes.
        if (iCurrentQuestionIndex >= MAX_QUESTION)
        {
            GoToVideoPlayScene();
            return;
        }

        // The hero's scene position is read before initHero moves it off-screen. pauseButtontap
        // returns the hero here, and initHero and HeroGoToNextScene reuse its y and z.
        v3_HeroPos = m_StumblingHero.transform.localPosition;

        initHero();
        setWallOfFrame();

        m_BackButtonGoToMainMenu.SetActive(false);

        // Touch stays off until the Cheerful step of initHero, one second in, turns it back on
        // together with the Back button.
        isTouchEnabled = false;

        Messenger.AddListener(Messeges.SHARE_POPUP_CLOSED, hideSharePopup);

        // Taps on the picture container toggle the enlarged view through clickedOnImageZoom.
        UIEventListener.Get(m_ActorImageContainer).onClick += clickedOnImageZoom;
    }

    /// <summary>
    /// Scales the question grid's position and cells by how far the screen's width/height ratio is
    /// from 0.5625. A 720x1280 screen gives a ratio of 0.5625 and a diff of 0, so nothing changes.
    /// A 768x1024 screen gives 0.75 and a diff of 0.1875, so the cells grow by 18.75%. A narrower
    /// screen gives a negative diff and shrinks them.
    /// </summary>
    void setTileAccoredingToScreenSize()
    {

        float _screenWidth = Screen.width;
        float _screenHeight = Screen.height;

        float _ratio = _screenWidth / _screenHeight;

        float _diff = _ratio - 0.5625f;

        Util.Log("diff : > "+_diff);
        Vector3 v3_QusGrid = m_QusGrid.transform.localPosition;
        // x is scaled by (1 + diff) and y by (1 - 0.4 × diff). With a diff of 0.1875, a grid at
        // (100, -300) moves to (118.75, -277.5).
        m_QusGrid.transform.localPosition = new Vector3(v3_QusGrid.x + (v3_QusGrid.x * _diff), v3_QusGrid.y - (v3_QusGrid.y * (_diff * 0.4f)), m_QusGrid.transform.localPosition.z);

        m_QusGrid.GetComponent<UIGrid>().cellWidth = m_QusGrid.GetComponent<UIGrid>().cellWidth + (m_QusGrid.GetComponent<UIGrid>().cellWidth * _diff);
        m_QusGrid.GetComponent<UIGrid>().cellHeight = m_QusGrid.GetComponent<UIGrid>().cellHeight + (m_QusGrid.GetComponent<UIGrid>().cellHeight * _diff);

        // Makes the grid lay its tiles out again with the new cell size.
        m_QusGrid.GetComponent<UIGrid>().repositionNow = true;

    }

    /// <summary>
    /// Invoked by name from generatingNewBg when the background slide ends; CancelInvoke drops any
    /// other pending call of it. The callback only logs.
    /// </summary>
    void ShowInterstitialAd()
    {
        Util.Log(" ShowInterstitialAd ++++");
        CancelInvoke("ShowInterstitialAd");

        System.Action callBack = () =>
        {
            Util.Log("callback about to be called");
        };
        AdHandler.ShowDFPAd(callBack);
    }

    /// <summary>
    /// Instantiates the background prefab as a sibling of this object at (x, y). It points
    /// FrameCintainer, GuessWho, m_WallOfFrame and selectedGB at the new instance, so later calls
    /// act on it rather than on the previous one.
    /// </summary>
    void createBg(float x, float y) {

        Transform gmObj = (Instantiate(m_WOF_imGamePrefab.transform) as Transform);
        // The name carries the question index current when the background was created.
        gmObj.name = "BG" + iCurrentQuestionIndex;
        gmObj.transform.parent = transform.parent;
        gmObj.localPosition = new Vector3(x, y, 0);
        gmObj.localScale = Vector3.one;

        imGameBGPrefab.Add(gmObj.gameObject);

        Transform frameContainer = gmObj.FindChild("FrameContainer");
        FrameCintainer = frameContainer.gameObject;

        Transform Frame = frameContainer.FindChild("Frame");

        // Both the frame and the GuessWho sprite open the layer through WallOfFrameTap.
        UIEventListener.Get(Frame.gameObject).onClick += WallOfFrameTap;

        GuessWho = null;
        GuessWho = gmObj.FindChild("GuessWho").gameObject;

        UIEventListener.Get(GuessWho.gameObject).onClick += WallOfFrameTap;
        if (Settings.get().currentlevelId > Constants.NUMBER_OF_LEVELS)
        {
            gmObj.FindChild("ShowLevelNumber").gameObject.SetActive(false);
        }
        else
        {
            Transform gmLabel = gmObj.FindChild("ShowLevelNumber").FindChild("LabelNumber");
            // The level badge shows gameStrike, which checkWordCorrectCondition increments on each
            // correct answer.
            gmLabel.GetComponent<UILabel>().text = "" + Settings.get().gameStrike;
        }
        m_WallOfFrame = null;
        m_WallOfFrame = FrameCintainer.GetComponentInChildren<UITexture>();

        selectedGB = null;
        selectedGB = gmObj.gameObject;
        // nextBgPoY keeps its previous value until this call fires two seconds later, so after
        // Start it stays 0 for those two seconds.
        Invoke("getNextBgPoY", 2.0f);
    }

    void getNextBgPoY()
    {
        CancelInvoke("getNextBgPoY");
        Transform rightPillar = selectedGB.transform.FindChild("RightPillar");
        // The gap is twice the right pillar's x: a pillar at x 480 gives a gap of 960.
        nextBgPoY = rightPillar.localPosition.x * 2;
        Util.Log("nextBgPoY > " + nextBgPoY);
    }

    /// <summary>
    /// Runs every frame and handles the zoom countdown, the coin store button's visibility and
    /// label, the install-button timer and the Escape key.
    /// </summary>
    void Update() {
        if (fWaitingTimeForZoom > 0)
        {
            fWaitingTimeForZoom -= Time.deltaTime;
        }
        if (Settings.get().isUnlimited)
        {
            m_CoinStoreButton.SetActive(false);
        }
        else {
            // For limited players, the store button is hidden while sharing or while the plot hint
            // is open. When neither is open and no win line shows, the button is shown, so a hide
            // by other code is undone on the next frame.
            if (isShareButtonActive || isHintPopupOpen)
            {
                m_CoinStoreButton.SetActive(false);
            }
            if (!isShareButtonActive && !isHintPopupOpen && !m_WinLinePopup.activeInHierarchy)
            {
                m_CoinStoreButton.SetActive(true);
            }
            updateCoinCount();
        }

        // While the timer runs it counts down, or drops to 0 at once when Util reports the
        // install. Once it reaches 0, the block below logs the install event if the install is
        // reported and clears the flag.
        if (Settings.get().fTappedOnInstallButtonTimer > 0)
        {
            if (Util.IsStumbalingHeroInstalled)
            {
                Settings.get().fTappedOnInstallButtonTimer = 0;
            }
            else
            {
                Settings.get().fTappedOnInstallButtonTimer -= Time.deltaTime;
            }
        }

        if (Settings.get().IsTappedOnInstallButton && (Settings.get().fTappedOnInstallButtonTimer <= 0))
        {
            if (Util.IsStumbalingHeroInstalled)
            {
                FlurrySessionManager.instance.LogEvent(Constants.HHInstalledSuccessful);
            }
            Settings.get().IsTappedOnInstallButton = false;
        }

        // Inside the layer, Escape does nothing while the store is open, shrinks the picture when
        // it is enlarged, and otherwise closes the layer as Pause does; both actions wait for the
        // zoom countdown. Outside the layer, Escape goes back to the main menu. go stays null, and
        // none of these handlers read it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {

            GameObject go = null;
            if (isInGameLayerOpen)
            {
                if (m_WOF_StorePrefab.activeInHierarchy)
                {
                    return;
                }
                else if (!isZoomOut && fWaitingTimeForZoom <= 0)
                {
                    clickedOnImageZoom(go);
                }
                else if(fWaitingTimeForZoom <= 0)
                {
                    pauseButtontap(go);
                }
            }
            else {
                BackButtonGoToMainMenuTap(go);
            }
        }
    }

    /// <summary>
    /// Loads the current question's picture into the background frame, clears the answer tiles and
    /// stores the index in Settings, so a restart resumes on this picture. iCurrentQuestionIndex
    /// must already be below MAX_QUESTION.
    /// </summary>
    void setWallOfFrame()
    {
        CancelInvoke("setWallOfFrame");

        WallOfFameQuestion question = arrQuestions[iCurrentQuestionIndex];
        // Only the part before the first '.' is kept: "face.png" becomes "WallImages/face", a path
        // loaded through Resources.
        string[] t = question.imageName.Split('.');
        string imagePath = "WallImages/" + t[0];
        setActorImage(m_WallOfFrame, imagePath, false, 500, 500);

        if (AnswerTilesManager_Script == null)
        {
            AnswerTilesManager_Script = transform.GetComponent<AnswerTilesManager>();
        }
        if (AnswerTilesManager_Script != null)
        {
            AnswerTilesManager_Script.resetAnswerTile();
        }
        Settings.get().currentQuestionIndex = iCurrentQuestionIndex;
    }


    /// <summary>
    /// Ignored while the layer is open, while touch is locked, or once all levels are done. The
    /// press animation plays, the hero fades from 0.5 s over 1 s, and the layer opens at 1.5 s as
    /// the fade ends; touch stays locked until then.
    /// </summary>
    void WallOfFrameTap(GameObject go)
    {
        if (isInGameLayerOpen || !isTouchEnabled ||  Settings.get().currentlevelId > Constants.NUMBER_OF_LEVELS) return;

        isTouchEnabled = false;
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        StartCoroutine(setHeroAnimation(0, HeroAniType.ButtonPrees));
        m_BackButtonGoToMainMenu.gameObject.SetActive(false);

        Invoke("openInGameLayOut", 1.5f);
        fadeOutStumblingHero(0.5f, 1.0f);
    }




    /// <summary>
    /// Waits for the end of the frame so it is fully rendered, then copies the whole screen into
    /// the texture field as an RGB image.
    /// </summary>
    IEnumerator ScreenshotEncode()
    {

        // wait for graphics to render
        yield return new WaitForEndOfFrame();

        // create a texture to pass to encoding
        texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);

        // put buffer into texture
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        yield return 0;
    }
    /// <summary>
    /// Touch is re-enabled before the guard, so a call on an already open layer still unlocks taps.
    /// The reveal button's first hop is scheduled 12 to 15 s out, the background slides away over
    /// 0.9 s, and the layer appears when the slide ends.
    /// </summary>
    void openInGameLayOut()
    {
        CancelInvoke("openInGameLayOut");

        isTouchEnabled = true;
        if (isInGameLayerOpen) return;

        Invoke("RevealButtonAnimation", Random.Range(12f, 15f));
        isInGameLayerOpen = true;

        isAnswerCorrect = false;
        float dlyX = 0;
        float drtX = 0.9f;

        selectedGB.GetComponent<WOF_BGMoveSprite>().ActionOutOnElement(dlyX, drtX);

        Invoke("seVisiableInGameLayer", dlyX + drtX);
    }

	/// <summary>
	/// Fades the hero from fully visible to invisible, starting after dly seconds and lasting drt
	/// seconds; pauseButtontap restores the alpha.
	/// </summary>
	private void fadeOutStumblingHero(float dly, float drt)
	{
		TweenAlpha tAlpha = m_StumblingHero.GetComponent<TweenAlpha>();
		tAlpha.Reset();
		tAlpha.method = UITweener.Method.Linear;
		tAlpha.style = UITweener.Style.Once;
		tAlpha.from = 1;
		tAlpha.to = 0;
		tAlpha.delay = dly;
		tAlpha.duration = drt;
		tAlpha.PlayForward();
	} // func: fadeOutStumblingHero

    /// <summary>
    /// Builds the open layer: it picks the current question, restores the revealed letters, hides
    /// the hero, the background and the popups, slides the buttons and grid in, and lays out the
    /// tiles. The 2.5 s zoom lock covers the 0.8 s slide-in.
    /// </summary>
    void seVisiableInGameLayer()
    {
        fWaitingTimeForZoom = 2.5f;
        CancelInvoke("seVisiableInGameLayer");
        
        currentQuestion = getQuestionFromIndex(iCurrentQuestionIndex);
  
        // Reveals are seeded from the question only when none are set or stored, then read back
        // from storage. This keeps letters already revealed for this question, after a restart too.
        if (Settings.get().arrRevealChar == null && Settings.get().GetRevealChar().Length == 0)
        {
            Settings.get().SetRevealChar(currentQuestion.arrRevealChar);
        }
         
        Settings.get().arrRevealChar = Settings.get().GetRevealChar();

        m_InGameLayer.SetActive(true);
        m_HintPopup.SetActive(false);
        m_WinLinePopup.SetActive(false);
        m_StumblingHero.SetActive(false);
        selectedGB.gameObject.SetActive(false);
        m_RevealHintButton.SetActive(true);
        m_RedCrossButton.SetActive(false);

        if (!m_CoinStoreButton.activeInHierarchy && !Settings.get().isUnlimited)
        {
            m_RevealHintButton.SetActive(true);
        }

        // setInGameElementPos must run first, because it saves the rest positions that
        // callInAnimationElement tweens back to.
        setInGameElementPos();
        callInAnimationElement();
        updateCoinCount();

        string[] t = currentQuestion.imageName.Split('.');

        string imagePath = "WallImages/" + t[0];

        setActorImage(m_ActorImage, imagePath, false, 500, 500);
     
        // Runs last because it needs currentQuestion and the revealed letters set above.
        showQusAnswerTiles();
    }

    #region HeroAnimation
    /// <summary>
    /// Places the hero off the left edge at x = -(960 + scale x) / 2, for example -580 for a scale
    /// of 200, and spins it to its scene position over 1 s. It then switches to Cheerful at 1.0 s
    /// and to BackPoses at 1.5 s; both of these unlock touch and show Back.
    /// </summary>
    void initHero() {
        CancelInvoke("initHero");

        m_StumblingHero.transform.localPosition = new Vector3(-(screenW + m_StumblingHero.transform.localScale.x) * 0.5f, v3_HeroPos.y, v3_HeroPos.z);
        StartCoroutine(setHeroAnimation(0, HeroAniType.SpinTransition));
        StartCoroutine(MoveHero(0, m_StumblingHero.transform.localPosition, v3_HeroPos, 1.0f));
        StartCoroutine(setHeroAnimation(1.0f, HeroAniType.Cheerful));
        StartCoroutine(setHeroAnimation(1.5f, HeroAniType.BackPoses));
        // Offers the rewarded video 2 s in, and only when one is available and the player is not
        // unlimited.
        if (JuneAdColony.IsV4VCAvailable()  && !Settings.get().isUnlimited)
        {
            Invoke("showAdColonyAVideoAds", 2.0f);
        }
    }

    /// <summary>
    /// Asks only while isShowAd is set and ads are not removed. Declining clears isShowAd, so the
    /// offer stays off until something sets it again, as GoToVideoPlayScene does on a level
    /// advance.
    /// </summary>
    void showAdColonyAVideoAds()
    {
        if (Settings.get().isShowAd && !Settings.get().isRemoveAds)
        {
            Etcetera.ShowAlert("", "Watch a sponsored ad and earn 30 Coins", "Not now", "Yes", (clicked) =>
            {
                // The choice is matched by the button text containing "Yes".
                if (clicked.Contains("Yes"))
                {
                    //Watched Video
                    StartCoroutine(showAdColonyV4VC());
                }
                else
                {
                    Settings.get().isShowAd = false;
                }
            });
        }
    }

    /// <summary>
    /// Waits a second after the choice, then plays the video only when the network is reachable.
    /// Background music stops during the video and resumes afterwards only when the music setting
    /// is on, whether or not the video succeeded. Success adds 30 coins and clears isShowAd.
    /// </summary>
    IEnumerator showAdColonyV4VC()
    {
        yield return new WaitForSeconds(1);
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Etcetera.ShowAlert("No Internet!", "You require internet to play Video. Please check your internet and try again.", "Ok");
        }
        else
        {

            loop_BG_Sound_Manager.StopAudio();
            JuneAdColony.getInstance().PlayV4VCAd(false, false, (isSuccess) =>
            {
                //Success
                if (isSuccess)
                {
                    Etcetera.ShowAlert("", "You won 30 Coins", "Ok");

                    Settings.get().numCoinHints += 30;
                    Settings.get().isShowAd = false;
                }
                if (Settings.get().isMusicOn)
                {
                    loop_BG_Sound_Manager.PlayAudio(Loop_BG_Sound_Manager.PLAY_LIST.GAME_BG);
                }

            });
        }
    }

    IEnumerator AutoTapped(float delay) {
        yield return new WaitForSeconds(delay);
        if (isInGameLayerOpen || !isTouchEnabled) yield return false;
        openInGameLayOut();
    }

    /// <summary>
    /// After the delay, loads the atlas for the given type from Resources and sets the first frame,
    /// frame prefix, speed and looping; Reset restarts the sprite animation. Calls started with
    /// different delays overwrite each other, so the one that fires last decides what shows.
    /// </summary>
    IEnumerator setHeroAnimation(float delay, HeroAniType type) {
        yield return new WaitForSeconds(delay);
        UISprite sprite = m_StumblingHero.GetComponent<UISprite>();
        UISpriteAnimation spriteAnimation = m_StumblingHero.GetComponent<UISpriteAnimation>();
        string resAppropriatePath =  "Animations/Ronald/NORMAL_TSHIRT/";
        spriteAnimation.Reset();
        switch (type) {
            case HeroAniType.Walk:
                resAppropriatePath += "Walk";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "Walk01";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "Walk";
                spriteAnimation.framesPerSecond = 12;
                spriteAnimation.loop = true;
                break;
            case HeroAniType.SubtleStamp:
                resAppropriatePath += "SubtleStamp";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "SubtleStamp1";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "SubtleStamp";
                spriteAnimation.framesPerSecond = 3;
                spriteAnimation.loop = true;
                break;
            case HeroAniType.BackPoses:
                // BackPoses and Cheerful are the only poses that also unlock touch and show Back.
                m_BackButtonGoToMainMenu.SetActive(true);
                isTouchEnabled = true;
                resAppropriatePath += "NormalStoryPoses/BackAndCheerful";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "Back";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "Back";
                spriteAnimation.framesPerSecond = 3;
                spriteAnimation.loop = false;
                break;
            case HeroAniType.Cheerful:
                m_BackButtonGoToMainMenu.SetActive(true);
                isTouchEnabled = true;
                resAppropriatePath += "NormalStoryPoses/BackAndCheerful";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "Cheerful";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "Cheerful";
                spriteAnimation.framesPerSecond = 3;
                spriteAnimation.loop = false;
                break;
            case HeroAniType.SpinTransition:
                soundManager.PlayAudio(SoundManager.PLAY_LIST.RONALD_SPIN);
                resAppropriatePath += "SpinTransition";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "SpinTransition1";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "SpinTransition";
                spriteAnimation.framesPerSecond = 6;
                spriteAnimation.loop = true;
                break;
            case HeroAniType.ButtonPrees:
                resAppropriatePath += "PressButton";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "RonaldPressButton001";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "RonaldPressButton0";
                spriteAnimation.framesPerSecond = 9;
                spriteAnimation.loop = false;
                break;
            case HeroAniType.BackRun:
                resAppropriatePath += "BackRun";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "BackRun0001";
                sprite.MakePixelPerfect();
                spriteAnimation.namePrefix = "BackRun0";
                spriteAnimation.framesPerSecond = 9;
                spriteAnimation.loop = true;
                break;
        }
    }
    /// <summary>
    /// Resets the hero's TweenPosition and, after the delay, plays it from v3_From to v3_To over
    /// duration seconds.
    /// </summary>
    IEnumerator MoveHero(float delay, Vector3 v3_From, Vector3 v3_To, float duration) {
        yield return new WaitForSeconds(delay);
        TweenPosition tp = m_StumblingHero.GetComponent<TweenPosition>();
        tp.Reset();
        tp.from = v3_From;
        tp.to = v3_To;
        tp.duration = duration;
        tp.PlayForward();
    }
    #endregion

    /// <summary>
    /// Mirrors initHero: the hero spins off the right edge to x = (960 + scale x) / 2 over 2 s, and
    /// the scene changes at 2.1 s, after the move ends.
    /// </summary>
    void HeroGoToNextScene()
    {
        CancelInvoke("HeroGoToNextScene");
        StartCoroutine(setHeroAnimation(0, HeroAniType.SpinTransition));
        Vector3 v3_To = new Vector3((screenW + m_StumblingHero.transform.localScale.x) * 0.5f, v3_HeroPos.y, v3_HeroPos.z);
        StartCoroutine(MoveHero(0, m_StumblingHero.transform.localPosition, v3_To, 2.0f));
        Invoke("GoToVideoPlayScene", 2.1f);
    }

    /// <summary>
    /// When Util reports the install or ads are removed, the level advances here and this scene
    /// reloads at question 0 with the video offer re-armed. Otherwise the video scene loads, and
    /// the level id is not changed here.
    /// </summary>
    void GoToVideoPlayScene()
    {
        if (Util.IsStumbalingHeroInstalled || Settings.get().isRemoveAds)
        {
            m_BackButtonGoToMainMenu.SetActive(false);
            Settings.get().currentlevelId = Settings.get().currentlevelId + 1;
            Settings.get().currentQuestionIndex = 0;
            Settings.get().isShowAd = true;
            Application.LoadLevel("WOF_InGameScene");
        }
        else
        {
            Application.LoadLevelAsync("WOF_VideoPlayScene");
        }
    }

    /// <summary>
    /// Loads a Resources texture into the widget. Unless isFullSize is set, it sizes the widget so
    /// the longer side matches the display size. An 800x400 picture with displayW 500 gives a
    /// factor of 0.625 and a 500x250 scale; a square picture takes the height branch.
    /// </summary>
    void setActorImage(UITexture uiTexture, string imageFullPath, bool isFullSize, float displayW, float displayH)
    {
        uiTexture.mainTexture = Resources.Load(imageFullPath) as Texture2D;

        if (isFullSize)
        {
            uiTexture.MakePixelPerfect();
        }
        else
        {
            uiTexture.MakePixelPerfect();
            float scaleFactor = 0;
            if (uiTexture.mainTexture.width > uiTexture.mainTexture.height)
            {
                scaleFactor = displayW / uiTexture.mainTexture.width;
            }
            else {
                scaleFactor = displayH / uiTexture.mainTexture.height;
            }
            // The widget's displayed size is set through localScale as width and height.
            uiTexture.transform.localScale = new Vector3(uiTexture.mainTexture.width * scaleFactor, scaleFactor * uiTexture.mainTexture.height, 1);
        }
    }


    /// <summary>
    /// Returns the questions in turn and wraps around: with three questions it yields 0, 1, 2, 0,
    /// and so on.
    /// </summary>
    private WallOfFameQuestion getQuestion()
    {
        WallOfFameQuestion question = arrQuestions[qIndex];
        qIndex++;
        if (qIndex >= arrQuestions.Count)
        {
            qIndex = 0;
        }
        return question;
    }

    /// <summary>
    /// No bounds check; callers keep index below MAX_QUESTION.
    /// </summary>
    WallOfFameQuestion getQuestionFromIndex(int index)
    {
        return arrQuestions[index];
    }

    /// <summary>
    /// Runs on every layer close but acts only when the current question is solved. It swaps
    /// GuessWho for the well-done sprite and builds an answer plaque and label as its siblings at
    /// its position. It then hides GuessWho and starts the move to the next picture 0.5 s later,
    /// with touch locked until a later pose unlocks it.
    /// </summary>
    void checkAnswerStatus()
    {
        if (arrQuestions[iCurrentQuestionIndex].isDone)
        {
            isTouchEnabled = false;
            GuessWho.GetComponent<UISpriteAnimation>().enabled = false;
            GuessWho.GetComponent<UISprite>().spriteName = "well_done";
            GuessWho.GetComponent<UISprite>().MakePixelPerfect();

            GameObject AnswerBG = new GameObject();
            AnswerBG.name = "AnswerBG";
            AnswerBG.transform.parent = GuessWho.transform.parent;
            AnswerBG.transform.localPosition = new Vector3(GuessWho.transform.localPosition.x, GuessWho.transform.localPosition.y, GuessWho.transform.localPosition.z);
            AnswerBG.transform.localScale = new Vector3(50, 50, 50);

            UISprite AnswerBGSprite = AnswerBG.AddComponent<UISprite>();
            AnswerBGSprite.atlas = Atlas_WOF_imGamePrefab;
            AnswerBGSprite.spriteName = "AnswerTextBG";
            AnswerBGSprite.MakePixelPerfect();

            GameObject AnswerLblObj = new GameObject();
            AnswerLblObj.name = "AnswerLbl";
            AnswerLblObj.transform.parent = GuessWho.transform.parent;
            AnswerLblObj.transform.localPosition = new Vector3(GuessWho.transform.localPosition.x - 1, GuessWho.transform.localPosition.y, GuessWho.transform.localPosition.z);
            AnswerLblObj.transform.localScale = new Vector3(40, 40, 40);

            UILabel AnswerLbl = AnswerLblObj.AddComponent<UILabel>();
            // The line width is the plaque's local scale less 20: (int)50 - 20 = 30.
            AnswerLbl.lineWidth = (int)AnswerBG.transform.localScale.x - 20;
            AnswerLbl.maxLineCount = 2;            
            AnswerLbl.font = AnswerLblFont;
            // Reads currentQuestion, so this must run before pauseButtontap clears it.
            AnswerLbl.text = "" + currentQuestion.answer;
            AnswerLbl.color = new Color(0, 0, 0);
            AnswerLbl.shrinkToFit = true;


            GuessWho.SetActive(false);

            StartCoroutine(setHeroAnimation(0, HeroAniType.Cheerful));

            StartCoroutine(generatingNewBg(0.5f));
        }
    }

    /// <summary>
    /// Advances the local index after the delay. If questions remain, the old background slides to
    /// -nextBgPoY and is marked for destruction, while a new one created at +nextBgPoY slides to 0;
    /// both take 2 s, so they move as one. The hero walks and turns back at 2 s. If no questions
    /// remain, the hero leaves for the next scene.
    /// </summary>
    IEnumerator generatingNewBg(float delay)
    {
        yield return new WaitForSeconds(delay);

        iCurrentQuestionIndex++;

        if (iCurrentQuestionIndex < MAX_QUESTION)
        {
            StartCoroutine(setHeroAnimation(0, HeroAniType.Walk));

            float moveTime = 2.0f;

            // These settings must target the old background before createBg repoints selectedGB;
            // the same calls below then configure the new one.
            selectedGB.GetComponent<WOF_BGMoveSprite>().v3_From = new Vector3(0, 0, 0);
            selectedGB.GetComponent<WOF_BGMoveSprite>().v3_To = new Vector3(-nextBgPoY, 0, 0);
            selectedGB.GetComponent<WOF_BGMoveSprite>().duration = moveTime;
            selectedGB.GetComponent<WOF_BGMoveSprite>().delay = 0;
            selectedGB.GetComponent<WOF_BGMoveSprite>().isMove = true;
            selectedGB.GetComponent<WOF_BGMoveSprite>().isDestroy = true;

            createBg(nextBgPoY, 0);
            // setWallOfFrame loads the next picture into the new frame, since createBg has just
            // repointed m_WallOfFrame, and writes the advanced index to Settings.
            setWallOfFrame();



            selectedGB.GetComponent<WOF_BGMoveSprite>().v3_From = new Vector3(nextBgPoY, 0, 0);
            selectedGB.GetComponent<WOF_BGMoveSprite>().v3_To = new Vector3(0, 0, 0);
            selectedGB.GetComponent<WOF_BGMoveSprite>().duration = moveTime;
            selectedGB.GetComponent<WOF_BGMoveSprite>().delay = 0;
            selectedGB.GetComponent<WOF_BGMoveSprite>().isMove = true;

            StartCoroutine(setHeroAnimation(moveTime, HeroAniType.BackPoses));

            // The counter advances with each picture, and on every multiple of 4 the interstitial
            // is scheduled for when the 2 s slide ends; starting from 1 that gives 2, 3, 4 and then
            // an ad, then 5, 6, 7, 8 and the next.
            Settings.get().iDfpShowAdCount++;

            Util.Log(" -------- Settings.get ().iDfpShowAdCount : " + Settings.get().iDfpShowAdCount);
            if (!Settings.get().isRemoveAds)
            {
                if (Settings.get().iDfpShowAdCount % 4 == 0)
                {
                    Invoke("ShowInterstitialAd", moveTime);
                }
            }
        }
        else
        {
            HeroGoToNextScene();
        }
    }

    /// <summary>
    /// Locks touch before loading the menu, so a second tap or an Escape press is turned away by
    /// the guard.
    /// </summary>
    void BackButtonGoToMainMenuTap(GameObject go)
    {
        if (!isTouchEnabled)
        {
            return;
        }

        isTouchEnabled = false;
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        Application.LoadLevel("WOF_MainMenuScene");
    }
   

    /// <summary>
    /// There are three outcomes. A plot hint already paid for is shown free; otherwise it is
    /// charged when the player has enough coins or is unlimited; otherwise the store opens.
    /// isPlotHintActive stays set until correctAnimation clears it, so one payment covers reopening
    /// the hint until the question is solved.
    /// </summary>
    private void PlotHintButtonTap(GameObject go)
    {
        if (Settings.get().isPlotHintActive == true)
        {
            //show plot hint without cost
            if (m_RedCrossButton.activeInHierarchy)
            {
                m_RedCrossButton.SetActive(false);
            }
            soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);

            showPlotHint();
        }
        else if (Settings.get().numCoinHints >= Constants.PLOT_CONSUMED_COINS || Settings.get().isUnlimited)
        {
            if (m_RedCrossButton.activeInHierarchy)
            {
                m_RedCrossButton.SetActive(false);
            }
            soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
            // The confirmation appears only while the stored flag is set. The flag is cleared
            // right after the alert is shown, before the player answers, so later taps skip the
            // alert whichever button was pressed.
            if (LocalStorage.Instance.GetBool(Constants.SHOW_PLOT_HINT_CONFIRMATION_ALERT) && !Settings.get().isUnlimited)
            {
                Etcetera.ShowAlert("Hint",
                   "Gives you a clue sentence of the answer. Cost : 60 Coins",
                   "Yes",
                   "No"
                    , (clicked) =>
                    {
                        if (clicked.Contains("Yes"))
                        {
                            if (!Settings.get().isUnlimited)
                            {
                                Settings.get().numCoinHints -= Constants.PLOT_CONSUMED_COINS;
                                updateCoinCount();
                            }

                            showPlotHint();
                            Settings.get().isPlotHintActive = true;
                        }
                        else
                        {
                        }
                    });

                LocalStorage.Instance.SetBool(Constants.SHOW_PLOT_HINT_CONFIRMATION_ALERT, false);
            }
            else
            {
                if (!Settings.get().isUnlimited)
                {
                    Settings.get().numCoinHints -= Constants.PLOT_CONSUMED_COINS;
                    updateCoinCount();
                }

                showPlotHint();
                Settings.get().isPlotHintActive = true;
            }
            
        }
        else
        {
            showInAppPurchasePopup();
        }
    }

    /// <summary>
    /// The label updates only while the store button is active. Update calls this every frame for
    /// limited players, so the label catches up once the button is shown.
    /// </summary>
    void updateCoinCount()
    {
        if (m_CoinStoreButton.activeInHierarchy)
        {
            m_CoinStoreButton.GetComponentInChildren<UILabel>().text = "" + Settings.get().numCoinHints;
        }
    }
    /// <summary>
    /// Blocked while a hint popup, the share popup or a solved answer is showing.
    /// showInAppPurchasePopup routes through here, so nothing opens while these are up.
    /// </summary>
    void CoinStoreButtonTap(GameObject go)
    {
        if (isHintPopupOpen || isShareButtonActive || answerStatus)
        {
            return;
        }

        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        m_WOF_StorePrefab.SetActive(true);
    }

    /// <summary>
    /// Next button on the win-line popup. The handler removes itself because VisiableContinueButton
    /// adds it again for every solved question. It restores the normal picture scale and anchor,
    /// clears answerStatus, and closes the layer, which in turn runs checkAnswerStatus.
    /// </summary>
    void ContinueButtonTpped(GameObject go)
    {
        UIEventListener.Get(go.gameObject).onClick -= ContinueButtonTpped;
        
        UIEventListener uiEventListener = go.GetComponent<UIEventListener>();
        if (!uiEventListener)
        {
            Object.Destroy(uiEventListener);
        }

        isZoomOut = true;
        answerStatus = false;

        m_ActorImageContainer.transform.localScale = new Vector3(1, 1, 1);
        m_ActorImageContainer.GetComponent<UIAnchor>().relativeOffset.y = 0.195f;

        goToBack();
    }

    /// <summary>
    /// Hides the plot and share buttons, the tiles, pause and the store before the screenshot call.
    /// It then shows the answer tiles, pause and the store again and opens the share popup with the
    /// question's link. The question grid stays hidden until hideSharePopup, and Update hides the
    /// store again on the next frame while isShareButtonActive is true.
    /// </summary>
    void ShareButtonTpped(GameObject go)
    {
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        isShareButtonActive = true;


        m_PlotHintButton.SetActive(false);
        m_ShareButton.SetActive(false);

        inVisiableQusTile();
        AnswerTilesManager_Script.inVisiableAnswerTile();

        m_PauseButton.SetActive(false);
        m_CoinStoreButton.SetActive(false);


		JuneFacebook.Get().CaptureScreenshot();
        

        AnswerTilesManager_Script.visiableAnswerTile();


        m_PauseButton.SetActive(true);
        m_CoinStoreButton.SetActive(true);

        m_SharePopUpContainer.SetActive(true);
        m_SharePopUpContainer.GetComponent<WOF_SharePopUpScriptManager>().ShowSharePopup(currentQuestion.bitlyURL);
    }
    /// <summary>
    /// Called through the SHARE_POPUP_CLOSED message. The Unity object checks skip references that
    /// are missing or destroyed.
    /// </summary>
    void hideSharePopup()
    {
        if (m_PlotHintButton)
        {
            m_PlotHintButton.SetActive(true);
        }
        if (m_ShareButton)
        {
            m_ShareButton.SetActive(true);
        }
        isShareButtonActive = false;

        if (soundManager)
        {
            soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        }

        visiableQusTile();
        AnswerTilesManager_Script.visiableAnswerTile();
    }

    /// <summary>
    /// Opens the plot popup; calls made while it is already open do nothing. When the picture is
    /// enlarged, it hides the in-picture hint buttons and shifts the answer tiles by (0, 162, 0).
    /// Otherwise it hides the hint and share buttons and the question grid.
    /// PlotHintClosedButtonTapped and HidePlotHintPopUp undo each branch.
    /// </summary>
    void showPlotHint()
    {
        if (!isHintPopupOpen)
        {
            isHintPopupOpen = true;
            m_HintPopup.SetActive(true);

            if (!isZoomOut)
            {
                m_ZoomPlotHint.SetActive(false);
                m_ZoomRevealHint.SetActive(false);

                AnswerTilesManager_Script.shiftAnswerTileInYBy(0, 162 , 0);
			}
			else
			{
				m_PlotHintButton.SetActive(false);
				m_RevealHintButton.SetActive(false);
				m_ShareButton.SetActive(false);
				inVisiableQusTile();
			}
			
			m_HintPopup.transform.FindChild("Bg").gameObject.SetActive(true);
			Transform labelObj = m_HintPopup.transform.FindChild("Label");
			
			UILabel m_HintLabel = labelObj.gameObject.GetComponent<UILabel>();        
			m_HintLabel.text = currentQuestion.moviePlot;
			
			labelObj.localPosition = new Vector3(labelObj.localPosition.x, -5, labelObj.localPosition.z);
			
			UISprite HintSprite = m_HintPopup.gameObject.GetComponentInChildren<UISprite>();
			
			// The backdrop is 960 wide and 1280 × 0.2 = 256 high. The popup starts at y -960 (0.75
			// × 1280) and slides to -512 (0.4 × 1280) over 0.8 s.
			HintSprite.gameObject.transform.localScale = new Vector3(screenW, screenH * 0.2f, 1);
			
			m_HintPopup.transform.localPosition = new Vector3(0, -screenH * 0.75f, -10);		
			TweenPosition tp = m_HintPopup.GetComponent<TweenPosition>();
			tp.delay = 0;
			tp.duration = 0.8f;
			tp.from = m_HintPopup.transform.localPosition;
			tp.to = new Vector3(m_HintPopup.transform.localPosition.x, -screenH * 0.4f, m_HintPopup.transform.localPosition.z);
			
			tp.Reset();			
			tp.PlayForward();
			
			// The icon and close button sit at half the backdrop height, y 128, on its top edge.
			Transform HintIcon = m_HintPopup.transform.FindChild("Plot_Icon");
			HintIcon.localPosition = new Vector3(HintIcon.localPosition.x, (HintSprite.gameObject.transform.localScale.y * 0.5f), HintIcon.localPosition.z);
			
			Transform HintClosedButton = m_HintPopup.transform.FindChild("PlotHintClosedButton");
			HintClosedButton.localPosition = new Vector3(HintClosedButton.localPosition.x, (HintSprite.gameObject.transform.localScale.y * 0.5f), HintClosedButton.localPosition.z);
			
			UIEventListener uiEventListener = HintClosedButton.GetComponent<UIEventListener>();
			if (!uiEventListener)
			{
				Object.Destroy(uiEventListener);
			}
			
			// PlotHintClosedButtonTapped removes itself, but a pause closes the popup without it, so
			// it is removed here too and each open of the popup has one handler.
			UIEventListener.Get(HintClosedButton.gameObject).onClick -= PlotHintClosedButtonTapped;
			UIEventListener.Get(HintClosedButton.gameObject).onClick += PlotHintClosedButtonTapped;

        }
    }

    /// <summary>
    /// Undoes showPlotHint for the current view. When the picture is enlarged it brings back the
    /// in-picture hint buttons and the red cross; otherwise it brings back the hint and share
    /// buttons and the grid. The popup then slides away.
    /// </summary>
    void PlotHintClosedButtonTapped(GameObject go)
    {
		UIEventListener.Get(go).onClick -= PlotHintClosedButtonTapped;
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);

        UIEventListener uiEventListener = go.GetComponent<UIEventListener>();
        if (!uiEventListener)
        {
            Object.Destroy(uiEventListener);
        }

        if (!isZoomOut)
        {
            m_ZoomPlotHint.SetActive(true);
            m_ZoomRevealHint.SetActive(true);

            m_RedCrossButton.SetActive(true);

        }
        else
        {

            m_PlotHintButton.SetActive(true);
            m_RevealHintButton.SetActive(true);
            m_ShareButton.SetActive(true);
            visiableQusTile();
        }

        AnswerTilesManager_Script.visiableAnswerTile();

        HidePlotHintPopUp();
    }

    /// <summary>
    /// Slides the popup back to y -960 over 0.5 s; the popup object stays active. When the picture
    /// is enlarged, the answer tiles move by (0, -162, 0), cancelling the shift from showPlotHint.
    /// </summary>
    void HidePlotHintPopUp()
    {
        if (!isZoomOut)
        {
            AnswerTilesManager_Script.shiftAnswerTileInYBy(0, -162, 0);            
        }
        
        isHintPopupOpen = false;
        TweenPosition tp = m_HintPopup.GetComponent<TweenPosition>();
        tp.delay = 0;
        tp.duration = 0.5f;
        tp.from = m_HintPopup.transform.localPosition;
        tp.to = new Vector3(0, -screenH * 0.75f, -10);

        tp.Reset();
        tp.PlayForward();
    }
    /// <summary>
    /// A reveal tap first closes an open plot popup. It then restarts the attention hop: the
    /// pending hop is cancelled, the button snaps to its rest position, and the next hop comes 6 to
    /// 9 s later. Payment follows the same pattern as PlotHintButtonTap, without the free case.
    /// </summary>
    void RevealHintButtonTap(GameObject go)
    {
        if (isHintPopupOpen)
        {
            HidePlotHintPopUp();
        }
        CancelInvoke("RevealButtonAnimation");
        m_RevealHintButton.transform.localPosition = v3_RevealButtonPos;

        Invoke("RevealButtonAnimation", Random.Range(6f, 9f));

        if (Settings.get().numCoinHints >= Constants.REVEAL_CONSUMED_COINS || Settings.get().isUnlimited)
        {
            string title = "Reveal a Letter";
            string msg = "Reveal some letter of the answer. Cost : 60 Coins";

            if (LocalStorage.Instance.GetBool(Constants.SHOW_REVEAL_HINT_CONFIRMATION_ALERT) && !Settings.get().isUnlimited)
            {
                Etcetera.ShowAlert(title,
                   msg,
                   "Yes",
                   "No"
                    , (clicked) =>
                    {
                        if (clicked.Contains("Yes"))
                        {
                            if (!Settings.get().isUnlimited)
                            {
                                Settings.get().numCoinHints -= Constants.REVEAL_CONSUMED_COINS;
                                updateCoinCount();
                            }
                            revealTheAnswer();
                        }
                        else
                        {
                        }
                    });

                LocalStorage.Instance.SetBool(Constants.SHOW_REVEAL_HINT_CONFIRMATION_ALERT, false);
            }
            else
            {
                if (!Settings.get().isUnlimited)
                {
                    Settings.get().numCoinHints -= Constants.REVEAL_CONSUMED_COINS;
                    updateCoinCount();
                }
                revealTheAnswer();
            }
        }
        else
        {
            soundManager.PlayAudio(SoundManager.PLAY_LIST.TILES_TAP);
            showInAppPurchasePopup();
        }
    }

    /// <summary>
    /// Toggles the enlarged picture. It is ignored during the countdown, after a correct answer,
    /// with a hint popup open or while sharing. Each toggle sets a fresh 0.3 s lock, so a quick
    /// double tap does not flip it straight back.
    /// </summary>
    void clickedOnImageZoom(GameObject go) {

        if (fWaitingTimeForZoom > 0 || answerStatus || isHintPopupOpen || isShareButtonActive)
        {
            return;
        }
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        fWaitingTimeForZoom = 0.3f;

        // Enlarging scales the container to 1.2, moves its anchor offset to 0.13 and widens its
        // collider to 1280, so a tap anywhere on it shrinks the picture again. The red cross and
        // dim background appear and the side buttons hide. The else branch restores 1, 0.195 and
        // 430.
        if (isZoomOut) {
            isZoomOut = false;
            m_PauseButton.SetActive(false);
            m_Transparent_BG.SetActive(true);
            m_PlotHintButton.SetActive(false);
            m_RevealHintButton.SetActive(false);
            m_ShareButton.SetActive(false);
            m_ActorImageContainer.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            m_ActorImageContainer.GetComponent<UIAnchor>().relativeOffset.y = 0.13f;
            m_ActorImageContainer.GetComponent<BoxCollider>().size = new Vector3(1280, 1280, 0);

            m_RedCrossButton.SetActive(true);

            ZoomOutTap();
        } else {
            isZoomOut = true;
            m_PauseButton.SetActive(true);
            m_Transparent_BG.SetActive(false);
            m_PlotHintButton.SetActive(true);
            m_RevealHintButton.SetActive(true);
            m_ShareButton.SetActive(true);
            m_ActorImageContainer.transform.localScale = new Vector3(1, 1, 1);
            m_ActorImageContainer.GetComponent<UIAnchor>().relativeOffset.y = 0.195f;
            m_ActorImageContainer.GetComponent<BoxCollider>().size = new Vector3(430, 430, 0);

            m_RedCrossButton.SetActive(false);
            
            ZoomInTap();
        }
    }

    /// <summary>
    /// Used when the picture is enlarged: it shows the in-picture hint buttons, shifts the answer
    /// tiles by (0, -200, -10) and moves the grid's parent +15 in z. ZoomInTap applies the opposite
    /// values, so each pair cancels.
    /// </summary>
    void ZoomOutTap() {
        m_ZoomPlotHint.SetActive(true);
        m_ZoomRevealHint.SetActive(true);

        AnswerTilesManager_Script.shiftAnswerTileInYBy(0, -200, -10);
        SetZorderQusTile(15);
     
    }

    void ZoomInTap() {
        m_ZoomPlotHint.SetActive(false);
        m_ZoomRevealHint.SetActive(false);

        AnswerTilesManager_Script.shiftAnswerTileInYBy(0, 200, 10);
        SetZorderQusTile(-15);
    }

    /// <summary>
    /// Places one correct letter in the first answer tile that is neither frozen nor already
    /// holding its correct letter, then returns. i follows the tile position into answerComperStr,
    /// with frozen tiles counted. If every tile already holds its letter, nothing is placed.
    /// </summary>
    void revealTheAnswer()
    {
        // Example with answer CAT and tiles C, T, empty. Tile 0 holds its letter and is skipped.
        // Tile 1 holds T, not A, so T goes back to the grid; no later tile holds A. The grid's A
        // is then placed by updateAnswerTileStat into the first empty unfrozen tile, which is tile
        // 1, and frozen there.
        int i = 0;
        string ansChar = null;
        foreach (Transform ansTileObj in AnswerTilesManager_Script.arrAnsTileGameObj)
        {
            if (!(ansTileObj.gameObject.GetComponent<AnswerTileScript>().bIsFreezed))
            {
                ansChar = answerComperStr[i].ToString();
                if (ansTileObj.gameObject.GetComponent<AnswerTileScript>().bIsUsed && ansChar.Equals(ansTileObj.gameObject.GetComponentInChildren<UILabel>().text))
                {
                    i++;
                    continue;
                    
                }else if (ansTileObj.gameObject.GetComponent<AnswerTileScript>().bIsUsed && !ansChar.Equals(ansTileObj.gameObject.GetComponentInChildren<UILabel>().text))
                {
                    // A wrong letter sits here and goes back to the grid first. Then a later unfrozen
                    // tile holding the needed letter is emptied too, so that letter is back in the
                    // grid to be placed.
                    updateQuestionTileStat(ansTileObj.gameObject);
                    
                    for (int j = i; j < AnswerTilesManager_Script.arrAnsTileGameObj.Count; j++)
                    {
                        Transform ansTileObj2 = AnswerTilesManager_Script.arrAnsTileGameObj[j];
                        if(ansTileObj2 != null)
                        {
                            if (ansTileObj2.gameObject.GetComponent<AnswerTileScript>().bIsUsed && !ansTileObj2.gameObject.GetComponent<AnswerTileScript>().bIsFreezed
                                && ansChar.Equals(ansTileObj2.gameObject.GetComponentInChildren<UILabel>().text))
                            {
                                updateQuestionTileStat(ansTileObj2.gameObject);
                                break;
                            }
						
					    }
                    }
                    
                    foreach (GameObject qusTileObj2 in arrQusTileGameObj)
                    {
                        if (qusTileObj2.gameObject.activeInHierarchy && qusTileObj2.GetComponent<QuestionTileScript>().isEnable
                            && ansChar.Equals(qusTileObj2.GetComponentInChildren<UILabel>().text))
                        {
                            isFreezed = true;
                            // Every earlier tile is frozen or holds its correct letter, so once
                            // this tile is empty it is the one updateAnswerTileStat fills.
                            updateAnswerTileStat(qusTileObj2);
                            return;
                        }
                    }
                }
                else
                {
                    // A later unfrozen tile holding the needed letter is emptied first, as above, so
                    // that letter is back in the grid to be placed here.
                    for (int j = i + 1; j < AnswerTilesManager_Script.arrAnsTileGameObj.Count; j++)
                    {
                        Transform ansTileObj2 = AnswerTilesManager_Script.arrAnsTileGameObj[j];
                        if (ansTileObj2.gameObject.GetComponent<AnswerTileScript>().bIsUsed && !ansTileObj2.gameObject.GetComponent<AnswerTileScript>().bIsFreezed
                            && ansChar.Equals(ansTileObj2.gameObject.GetComponentInChildren<UILabel>().text))
                        {
                            updateQuestionTileStat(ansTileObj2.gameObject);
                            break;
                        }
                    }
                    foreach (GameObject qusTileObj in arrQusTileGameObj)
                    {
                        if (qusTileObj.gameObject.activeInHierarchy && qusTileObj.GetComponent<QuestionTileScript>().isEnable
                            && ansChar.Equals(qusTileObj.GetComponentInChildren<UILabel>().text))
                        {
                            isFreezed = true;

                            updateAnswerTileStat(qusTileObj);
                            return;
                        }
                    }
                }
            }
            i++;
        }
    }

    /// <summary>
    /// Closes the layer and returns to the picture view. Checks still pending are cancelled, the
    /// tiles and grid are reset, the hero returns to its scene position at full opacity, and the
    /// background is reactivated with ActionInOnElement. checkAnswerStatus then starts the move to
    /// the next picture if this question was solved. It needs currentQuestion, which is cleared
    /// only after it.
    /// </summary>
    void pauseButtontap(GameObject go)
    {
        CancelInvoke("HideHintPopup");
        // Ignored while touch is locked.
        if (!isTouchEnabled)
        {
            return;
        }
        isInGameLayerOpen = false;
        // A check scheduled by the last tile tap must not run against the tiles reset below.
        CancelInvoke("checkWordCorrectCondition");
        // The layer closes with the plot hint; seVisiableInGameLayer hides the popup on reopening.
        isHintPopupOpen = false;
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        answerComperStr = string.Empty;
        AnswerTilesManager_Script.resetAnswerTile();

        resetTile();

        m_StumblingHero.SetActive(true);
        m_StumblingHero.transform.localPosition = v3_HeroPos;

        // A zero-length 1→1 tween restores full opacity, undoing the fade from
        // fadeOutStumblingHero.
        TweenAlpha tAlpha = m_StumblingHero.GetComponent<TweenAlpha>();
        tAlpha.Reset();
        tAlpha.method = UITweener.Method.Linear;
        tAlpha.style = UITweener.Style.Once;
        tAlpha.from = 1;
        tAlpha.to = 1;
        tAlpha.delay = 0;
        tAlpha.duration = 0;
        tAlpha.PlayForward();

        StartCoroutine(setHeroAnimation(0, HeroAniType.BackPoses));
		
        
		
        selectedGB.gameObject.SetActive(true);

        selectedGB.GetComponent<WOF_BGMoveSprite>().ActionInOnElement();
      
        m_PlotHintButton.SetActive(false);
        m_ShareButton.SetActive(false);

        m_QusGrid.SetActive(false);
        m_InGameLayer.SetActive(false);

        m_ContinueButton.SetActive(false);

        m_BackButtonGoToMainMenu.gameObject.SetActive(true);

        checkAnswerStatus();

        currentQuestion = null;
    }

    /// <summary>
    /// Empties and re-enables every grid tile, zeroes the typed count, clears the red mark and
    /// drops the saved shake positions. populateQuestionTiles fills the labels again on the next
    /// opening.
    /// </summary>
    private void resetTile()
    {
        AnswerTilesManager_Script.iTypedTilesCount = 0;
        bIsRedMark = false;
        arrAnsTileX.Clear();
        visiableQusTile();
        foreach (GameObject manageQusTileObj in arrQusTileGameObj)
        {
            manageQusTileObj.SetActive(true);
            manageQusTileObj.GetComponent<QuestionTileScript>().isEnable = true;
            UILabel qusTileLbl = manageQusTileObj.GetComponentInChildren<UILabel>();

            qusTileLbl.text = string.Empty;
        }
    }

    private void hideQusTile()
    {
        m_QusGrid.SetActive(false);
    }

    private void inVisiableQusTile()
    {
        m_QusGrid.SetActive(false);
    }

    private void visiableQusTile()
    {
        if(m_QusGrid) m_QusGrid.SetActive(true);
    }

    /// <summary>
    /// All grid tiles share one parent, taken from tile 0, and that parent's z moves by the given
    /// amount; callers pair +15 with -15.
    /// </summary>
    private void SetZorderQusTile(float z)
    {
        Transform parentQusTileGameObj = arrQusTileGameObj[0].transform.parent;
        parentQusTileGameObj.localPosition = new Vector3(parentQusTileGameObj.localPosition.x, parentQusTileGameObj.localPosition.y, parentQusTileGameObj.localPosition.z + z);
    }

    /// <summary>
    /// Builds the answer tiles, which pop in 0.08 s apart; the delay also advances for empty slots,
    /// so the spacing stays even. A solved question shows its full answer and hides the grid;
    /// otherwise the grid is filled from the upper-cased answer.
    /// </summary>
    private void showQusAnswerTiles()
    {
        CancelInvoke("showQusAnswerTiles");

        answerComperStr = AnswerTilesManager_Script.removeSpace(currentQuestion.answer);
        AnswerTilesManager_Script.populateAnswerTiles(currentQuestion.answer, Constants.AnsTileType.WallOfFrameGameType, -210);

        float dly = 0;
        foreach(Transform trObj in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar){

            if (trObj != null)
            {
                StartCoroutine(showTileAni(dly, trObj.gameObject, true));
            }
            dly += 0.08f;
        }

        if (arrQuestions[iCurrentQuestionIndex].isDone)
        {
            AnswerTilesManager_Script.showFullAnswer(answerComperStr);
            hideQusTile();
        }
        else {
            populateQuestionTiles(currentQuestion.answer.ToUpper());
        }
    }

    /// <summary>
    /// Fills the grid with the answer letters not yet revealed, plus distinct random filler
    /// letters, in shuffled order. numAlreadyRevelCharIfHave is the revealed count minus the answer
    /// letters that do not fit within MAX_QUS_TILES. That many grid tiles get no letter and are
    /// hidden.
    /// </summary>
    private void populateQuestionTiles(string str)
    {
        Util.Log(str);
        questionPopulateStr = removeSpace(str);
        answerComperStr = questionPopulateStr;
        Util.Log(questionPopulateStr);
        string arrQusTileStr = string.Empty;
        int numChars = questionPopulateStr.Length;
        int numNonAnsTile = numChars - AnswerTilesManager_Script.MAX_QUS_TILES;

        if(numNonAnsTile < 0)
        {
            numNonAnsTile = 0;
        }
        string revealChar = new string(Settings.get().arrRevealChar);

        revealChar = revealChar.Replace("_", string.Empty);
        int numAlreadyRevelCharIfHave = 0;

        numAlreadyRevelCharIfHave = revealChar.Length - numNonAnsTile;

        int i = 0;
		 
        // Example with answer CAT, reveals "_A_", 12 grid tiles and MAX_QUS_TILES of at least 3,
        // so numNonAnsTile is 0. One letter is revealed, so 11 letters are built. Position 0 is
        // not revealed, so C is added; position 1 holds the revealed A and is skipped; T is added;
        // then 9 fillers follow. The 12th tile is hidden.
        for (int j = 0; j < arrQusTileGameObj.Length - numAlreadyRevelCharIfHave; j++)
        {
            bool removeChar = false;
            string ch = null;
            // Skips each run of positions whose stored reveal equals the answer letter there,
            // since those letters already sit frozen in the answer tiles.
            while (!removeChar)
            {
                if (Settings.get().arrRevealChar.Length != 0)
                {
                    if (Settings.get().arrRevealChar.Length > i)
                    {
                        ch = "" + Settings.get().arrRevealChar[i];

                        string currChar = questionPopulateStr.Substring(i, 1);
                        if (currChar.Equals(ch))
                        {
                            removeChar = false;
                            i++;
                        }
                        else
                        {
                            removeChar = true;
                        }
                    }
                    else
                    {
                        removeChar = true;
                    }
                }
                else
                {
                    removeChar = true;
                }
            }           

            if (i < questionPopulateStr.Length)
            {
                arrQusTileStr += questionPopulateStr[i];
                i++;
            }
            else
            {
                // Random.Range with int arguments excludes the upper bound, so j1 is 0 to 25, any
                // letter of alphabets. A filler is redrawn until it differs from every letter
                // already in the string, answer letters included.
                int j1 = Random.Range(0, 26);
                bool constraint = true;
                while (constraint)
                {
                    string alpha = "" + alphabets[j1];
                    if (arrQusTileStr.IndexOf(alpha) != -1)
                    {
                        j1 = Random.Range(0, 26);
                    }
                    else
                    {
                        constraint = false;
                    }
                }
                arrQusTileStr += alphabets[j1];

            }
        }



        Util.Log(arrQusTileStr);

        arrQusTileStr = new string(Util.Shuffle(arrQusTileStr.ToCharArray()));

        Util.Log(arrQusTileStr);

		int forLoopCounter = 0;
		float dly = 0;

        int[] _QusTileGameObjSuffledInts = new int[arrQusTileGameObj.Length];

        for (int k = 0; k < arrQusTileGameObj.Length; k++)
        {
            _QusTileGameObjSuffledInts[k] = k;
        }

        // The tile order is shuffled only when some letters were revealed, so the tiles left
        // without a letter fall in random places instead of at the end.
        if (numAlreadyRevelCharIfHave > 0)
        {
            _QusTileGameObjSuffledInts = Util.Shuffle(_QusTileGameObjSuffledInts);
        }

		for(int l = 0; l < arrQusTileGameObj.Length; l++){
			GameObject m_TilesObj = arrQusTileGameObj[_QusTileGameObjSuffledInts[l]];
			m_TilesObj.SetActive(true);			
			UILabel TileLbl = m_TilesObj.GetComponentInChildren<UILabel>();

            if (arrQusTileStr.Length > forLoopCounter)
            {
                TileLbl.text = "" + arrQusTileStr[forLoopCounter];
            }
            else
            {
                m_TilesObj.SetActive(false);
            }

			forLoopCounter++;

			dly+=0.07f;
		}

		// dly grows by 0.07 s per tile, so with 12 tiles the reveal button's position is recorded
		// 0.84 s later.
		Invoke("setRevealButtonPos", dly);
    }

    /// <summary>
    /// Records the reveal button's current position as the rest position for the hop.
    /// </summary>
    void setRevealButtonPos() {
        CancelInvoke("setRevealButtonPos");
        v3_RevealButtonPos = m_RevealHintButton.transform.localPosition;
    }

    // Attention move: the reveal button hops 20 units up from the position setRevealButtonPos
    // recorded and back, 0.15 s each way. The callers schedule it; it does not repeat itself.
    private void RevealButtonAnimation()
    {
        StartCoroutine(RevealButtonHop());
    }

    IEnumerator RevealButtonHop()
    {
        TweenPosition tPosition = m_RevealHintButton.GetComponent<TweenPosition>();
        Vector3 v3_Up = v3_RevealButtonPos + new Vector3(0, 20, 0);
        // Each pass resets the single TweenPosition and waits its full 0.15 s, so the up and down
        // moves do not overlap.
        for (int i = 0; i < 2; i++)
        {
            tPosition.method = UITweener.Method.Linear;
            tPosition.style = UITweener.Style.Once;
            tPosition.from = (i == 0) ? v3_RevealButtonPos : v3_Up;
            tPosition.to = (i == 0) ? v3_Up : v3_RevealButtonPos;
            tPosition.delay = 0;
            tPosition.duration = 0.15f;
            tPosition.Reset();
            tPosition.PlayForward();
            yield return new WaitForSeconds(0.15f);
        }
    }

    /// <summary>
    /// Only the ' ' character is removed.
    /// </summary>
    string removeSpace(string inStr)
    {
        return inStr.Replace(" ", string.Empty);
    }

    /// <summary>
    /// Moves the letter in an answer tile back to the grid. A pending red mark first resets the
    /// label colours: frozen tiles get the frozen colour and the rest turn black. Used grid tiles
    /// are disabled and hidden; each one is activated to read its label. The first whose letter
    /// matches is re-enabled and the answer tile is emptied, while non-matching ones are hidden
    /// again. Without a match, the answer tile keeps its letter.
    /// </summary>
    public void updateQuestionTileStat(GameObject ansObj)
    {
        if (isAnswerCorrect)
        {
            return;
        }

        soundManager.PlayAudio(SoundManager.PLAY_LIST.TILES_TAP);

        UILabel ansLbl = ansObj.GetComponentInChildren<UILabel>();
        string labelText = ansLbl.text;

        if (bIsRedMark)
        {
            foreach (Transform ansTileObj in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar)
            {
                if (ansTileObj != null)
                {
                    UILabel ansTileLbl = ansTileObj.GetComponentInChildren<UILabel>();
                    if (ansTileObj.gameObject.GetComponent<AnswerTileScript>().bIsFreezed)
                    {
                        ansTileLbl.color = new Color(0.08f, 0.73f, 0.145f);
                    }
                    else {
                        ansTileLbl.color = Color.black;
                    }
                }
            }
            bIsRedMark = false;
        }

        foreach (GameObject qusObj in arrQusTileGameObj)
        {
            if (!qusObj.GetComponent<QuestionTileScript>().isEnable)
            {
                qusObj.SetActive(true);
                UILabel qusLbl = qusObj.GetComponentInChildren<UILabel>();
                string qusCaption = qusLbl.text;
                if (qusCaption.Equals(labelText))
                {
                    qusObj.GetComponent<QuestionTileScript>().isEnable = true;
                    ansLbl.text = string.Empty;
                    // Keeps the typed count equal to the used answer tiles, which
                    // checkWordCorrectCondition compares with the answer length.
                    AnswerTilesManager_Script.iTypedTilesCount--;
                    Util.Log("AnswerTilesManager_Script.iTypedTilesCount :" + AnswerTilesManager_Script.iTypedTilesCount);
                    ansLbl.text = string.Empty;
                    ansObj.GetComponent<AnswerTileScript>().bIsUsed = false;
                    ansObj.GetComponent<UIButtonScale>().enabled = false;
                    ansObj.gameObject.GetComponentInChildren<UISprite>().spriteName = "questionTile";
                    return;
                }
                else
                {
                    qusObj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Puts the grid letter into the first answer tile that is non-null, empty and unfrozen, then
    /// hides and disables that grid tile. The word is checked 0.1 s later. i counts every tile
    /// passed, so answerComperStr[i] is the letter expected in the filled tile. When no tile is
    /// free, nothing is placed, but the check still runs.
    /// </summary>
    public void updateAnswerTileStat(GameObject qusObj)
    {
        if (isAnswerCorrect)
        {
            return;
        }

        soundManager.PlayAudio(SoundManager.PLAY_LIST.TILES_TAP);

        UILabel qusLbl = qusObj.GetComponentInChildren<UILabel>();

        string labelText = qusLbl.text;

        int i = 0;

        foreach (Transform ansTileObj in AnswerTilesManager_Script.arrAnsTileGameObj)
        {
            if (ansTileObj != null && (!ansTileObj.GetComponent<AnswerTileScript>().bIsUsed))
            {
                if (!(ansTileObj.GetComponent<AnswerTileScript>().bIsFreezed))
                {
                    UILabel ansLbl = ansTileObj.GetComponentInChildren<UILabel>();
                    ansLbl.text = labelText;
                    ansLbl.color = new Color32(0, 0, 0, 255);
                    ansTileObj.GetComponent<AnswerTileScript>().bIsUsed = true;
                    qusObj.transform.gameObject.SetActive(false);
                    qusObj.GetComponent<QuestionTileScript>().isEnable = false;

                    ansTileObj.GetComponent<UIButtonScale>().enabled = true;
                    // During a reveal, a matching letter freezes the tile and is written into
                    // arrRevealChar and saved, so it stays revealed after a restart.
                    if (isFreezed)
                    {
                        if (labelText.Equals(answerComperStr[i].ToString()))
                        {
                            isFreezed = false;

                            ansTileObj.GetComponent<AnswerTileScript>().bIsFreezed = true;
                            ansTileObj.gameObject.GetComponentInChildren<UISprite>().spriteName = "answerTile";
                            ansLbl.color = new Color(0.08f, 0.73f, 0.145f);
                            Settings.get().arrRevealChar[i] = labelText[0];
                            Settings.get().SetRevealChar(Settings.get().arrRevealChar);
                            Util.Log(" [ -------- > ] iAnsTileIndex " + i);
                            Util.Log(" [ -------- > ] " + Settings.get().arrRevealChar);
                            Util.Log(" [ -------- > Length] " + Settings.get().arrRevealChar.Length);
                        }
                    }
                    ansTileObj.gameObject.GetComponentInChildren<UISprite>().spriteName = "answerTile";
                    AnswerTilesManager_Script.iTypedTilesCount++;
                    Util.Log("AnswerTilesManager_Script.iTypedTilesCount :" + AnswerTilesManager_Script.iTypedTilesCount);
                    break;
                }
            }
            i++;
        }

        Invoke("checkWordCorrectCondition", 0.1f);
    }

    /// <summary>
    /// Acts only when the typed count equals the answer length. The letters of the used tiles are
    /// joined in tile order and compared with answerComperStr.
    /// </summary>
    private void checkWordCorrectCondition()
    {
        CancelInvoke("checkWordCorrectCondition");
        if (AnswerTilesManager_Script.iTypedTilesCount == answerComperStr.Length)
        {
            string strTypedAnswer = string.Empty;
            foreach (Transform ansTileObj in AnswerTilesManager_Script.arrAnsTileGameObj)
            {
                if (ansTileObj != null && ansTileObj.GetComponent<AnswerTileScript>().bIsUsed)
                {
                    UILabel ansTileLbl = ansTileObj.GetComponentInChildren<UILabel>();
                    strTypedAnswer += ansTileLbl.text;
                }
            }


            Util.Log("strTypedAnswer :" + strTypedAnswer);
            Util.Log("answerComperStr :" + answerComperStr);
           

            if (strTypedAnswer.Equals(answerComperStr))
            {
                hideQusTile();
                // An enlarged picture is shrunk back first. answerStatus is still false here, so
                // clickedOnImageZoom is not blocked by it, though its zoom countdown still
                // applies.
                if(!isZoomOut)
                {
                    clickedOnImageZoom(null);
                }
                m_PauseButton.SetActive(false);
                m_PlotHintButton.SetActive(false);
                m_RevealHintButton.SetActive(false);
                m_ShareButton.SetActive(false);
                isAnswerCorrect = true;
                Util.Log("******** Correct ********");
                numQuestionsDone++;
                answerStatus = true;

                // The next index is saved at once, and the reveals are cleared in memory and in
                // storage, so a restart begins the next picture with no letters revealed. Start
                // sends an index equal to the question count to the level end.
                Settings.get().currentQuestionIndex = iCurrentQuestionIndex + 1;



                arrQuestions[iCurrentQuestionIndex].isDone = true;

                Settings.get().arrRevealChar = null;

                Settings.get().gameStrike++;

                Settings.get().SetRevealChar(null);

                StartCoroutine(correctAnimation(0.2f));
            }
            else
            {
                Util.Log("******** Wrong ********");
                answerStatus = false;
                inCorrectAnimation();
            }
        }
    }

    /// <summary>
    /// After the delay, clears the paid plot hint, plays the sound and pops the answer tiles 0.08 s
    /// apart. On the level's last question the wait is 0.1 s instead of 0.5 s, and the answer tiles
    /// are hidden before the four coin rows start at y -120. Unlimited players get no coins, and
    /// the Next popup appears 0.7 s later.
    /// </summary>
    IEnumerator correctAnimation(float delay)
    {
        yield return new WaitForSeconds(delay);

        Settings.get().isPlotHintActive = false;

        soundManager.PlayAudio(SoundManager.PLAY_LIST.CORRECT_ANSWER);
        float dly = 0;

        foreach (Transform trObj in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar)
        {
            if (trObj != null)
            {
                StartCoroutine(showTileAni(dly, trObj.gameObject, true));
            }
            dly += 0.08f;
        }

        if (Settings.get().currentQuestionIndex == MAX_QUESTION)
        {
            yield return new WaitForSeconds(dly + 0.1f);
            AnswerTilesManager_Script.inVisiableAnswerTile();
        }
        else {
            yield return new WaitForSeconds(dly + 0.5f);
        }
        if (Settings.get().isUnlimited) //For requested my Premium User
        {
            Invoke("VisiableContinueButton", 0.7f);
        }
        else
        {
            CoinAnimationAndWinLine();
        }
    }

    /// <summary>
    /// Lays out 4 coins per row, in one row, or in four rows on the level's last question. startX
    /// is (114 + 5) × 3 × -0.5 = -178.5, so the columns sit at -178.5, -59.5, 59.5 and 178.5, and
    /// each row drops 105 units. Coin k flies 0.25 × k s after the start, so the last of 16 leaves
    /// at 3.75 s and the Next popup follows 0.7 s later.
    /// </summary>
    private void CoinAnimationAndWinLine()
    {
        CancelInvoke("CoinAnimationAndWinLine");
        float coinWidth = 114;
        float coinHeight = 100;
        float margin = 5;
        int numCoinColoum = 4;

        int numCoinLines = 1;
        if (Settings.get().currentQuestionIndex == MAX_QUESTION)
        {
            numCoinLines = 4;
        }

        float startX = (coinWidth + margin) * (numCoinColoum - 1);
        startX = startX * -0.5f;
        float startY = 0;

        if (Settings.get().currentQuestionIndex == MAX_QUESTION)
        {
            startY = -120;
        }
        else
        {
            startY = m_QusGrid.transform.localPosition.y;
        }
        float dly = 0;
        // The whole batch is counted as in flight before any coin starts, so OnDestroy can credit
        // coins that a scene change cuts short.
        iCoinsInFlight += numCoinLines * numCoinColoum;

        for (int i = 0; i < numCoinLines; i++)
        {
            for (int j = 0; j < numCoinColoum; j++)
            {
                dly = 0.25f * (j + (i * numCoinColoum));
                Transform CoinObj = Instantiate(m_Coin_Prefab.transform) as Transform;
                CoinObj.transform.parent = m_InGameLayer.transform;
                CoinObj.localPosition = new Vector3(startX, startY, -10);
                CoinObj.localScale = new Vector3(coinWidth, coinHeight, 0);
                CoinObj.gameObject.GetComponent<UISprite>().depth = 50;
                startX += margin + coinWidth;
                StartCoroutine(showCoinAni(CoinObj.gameObject, dly));
            }
            startX = (coinWidth + margin) * (numCoinColoum - 1);
            startX = startX * -0.5f;
            startY -= (margin + coinHeight);
        }

        Invoke("VisiableContinueButton", dly + 0.7f);
    }

    /// <summary>
    /// Shows the win-line popup with the question's winLine, or with its plot when winLine is
    /// empty. The popup slides from y -120 to 120 over 0.3 s on a 960 × 384 backdrop (1280 × 0.3).
    /// The answer tiles return here after being hidden on the last question.
    /// </summary>
    private void VisiableContinueButton()
    {
        CancelInvoke("VisiableContinueButton");
        AnswerTilesManager_Script.visiableAnswerTile();

        m_WinLinePopup.SetActive(true);

        Transform WinLineBGObj = m_WinLinePopup.transform.FindChild("Bg");
        WinLineBGObj.gameObject.SetActive(true);

        Transform winLineLabelTrans = m_WinLinePopup.transform.FindChild("Label");

        UILabel winLineLbl = winLineLabelTrans.gameObject.GetComponent<UILabel>();

        if (currentQuestion.winLine != null && currentQuestion.winLine.Length > 0)
        {
            winLineLbl.text = currentQuestion.winLine;
        }
        else
        {
            winLineLbl.text = currentQuestion.moviePlot;
        }

        winLineLbl.lineWidth = 620;
        winLineLbl.maxLineCount = 3;

        Util.Log(" Screen.width : " + Screen.width);
        Util.Log(" Screen.height : " + Screen.height);
        Util.Log(" Screen.dpi : " + Screen.dpi);
        Util.Log(" label.lineWidth : " + winLineLbl.lineWidth);

        winLineLabelTrans.localPosition = new Vector3(winLineLabelTrans.localPosition.x, 0, winLineLabelTrans.localPosition.z);

        UISprite WinLineSprite = m_WinLinePopup.gameObject.GetComponentInChildren<UISprite>();

        WinLineSprite.gameObject.transform.localScale = new Vector3(screenW, screenH * 0.3f, 1);
        m_WinLinePopup.transform.localPosition = new Vector3(0, -120, -10);

        TweenPosition tp = m_WinLinePopup.GetComponent<TweenPosition>();

        tp.delay = 0;
        tp.duration = 0.3f;
        tp.from = m_WinLinePopup.transform.localPosition;
        tp.to = new Vector3(m_WinLinePopup.transform.localPosition.x, 120, m_WinLinePopup.transform.localPosition.z);

        tp.Reset();
        tp.PlayForward();

        Transform WinLineNextButtonAnchorTrans = m_WinLinePopup.transform.FindChild("Next_Button_Anchor");
        Transform WinLineNextButtonTrans = WinLineNextButtonAnchorTrans.FindChild("Next_Button");
        WinLineNextButtonTrans.gameObject.GetComponent<UISprite>().MakePixelPerfect();

        UIEventListener uiEventListener = WinLineNextButtonTrans.GetComponent<UIEventListener>();
        if (!uiEventListener)
        {
            Object.Destroy(uiEventListener);
        }
        // Added for every solved question; ContinueButtonTpped removes it again on tap.
        UIEventListener.Get(WinLineNextButtonTrans.gameObject).onClick += ContinueButtonTpped;

        WinLineBGObj.localScale = new Vector3(WinLineBGObj.localScale.x, 240, winLineLabelTrans.localPosition.z);

        // Update also keeps the store hidden while this popup is active.
        if (m_CoinStoreButton.activeInHierarchy)
        { 
            m_CoinStoreButton.SetActive(false);
        }

        // The Next button is hidden here and shown 0.7 s later by NextButtonAnchor, so the popup
        // is already on screen before it can be tapped.
        WinLineNextButtonAnchorTrans.gameObject.SetActive(false);

        StartCoroutine(NextButtonAnchor(WinLineNextButtonAnchorTrans.gameObject, 0.7f));
    }

    IEnumerator NextButtonAnchor(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);

        go.SetActive(true);
    }

    /// <summary>
    /// After its delay, each coin flies toward the store button's position plus 65 in x over 0.5 s.
    /// At 0.35 s it starts to shrink to zero over 0.3 s, and its fade starts at 0.55 s. It is
    /// destroyed at 0.75 s, and only then does it add one coin and leave the in-flight count.
    /// </summary>
    IEnumerator showCoinAni(GameObject go, float delay)
    {
        yield return new WaitForSeconds(delay);
        soundManager.PlayAudio(SoundManager.PLAY_LIST.COIN_ANIMATION);
        TweenPosition tp = go.GetComponent<TweenPosition>();
        tp.delay = 0;
        tp.duration = 0.5f;
        tp.from = new Vector3(go.transform.localPosition.x, go.transform.localPosition.y, go.transform.localPosition.z);
        tp.to = new Vector3(m_CoinStoreButton.transform.localPosition.x + 65, m_CoinStoreButton.transform.localPosition.y, go.transform.localPosition.z);

        tp.Reset();
        tp.PlayForward();

        yield return new WaitForSeconds(0.35f);

        TweenScale tScale = go.GetComponent<TweenScale>();
        tScale.delay = 0;
        tScale.duration = 0.3f;
        tScale.from = new Vector3(114, 104, 1);
        tScale.to = new Vector3(0, 0, 1);

        tScale.Reset();
        tScale.PlayForward();

        TweenAlpha tAlpha = go.GetComponent<TweenAlpha>();
        tAlpha.delay = 0.2f;
        tAlpha.duration = 0.3f;
        tAlpha.from = 1;
        tAlpha.to = 0;

        tAlpha.Reset();
        tAlpha.PlayForward();

        yield return new WaitForSeconds(0.4f);
        Object.Destroy(go);

        Settings.get().numCoinHints++;
        iCoinsInFlight--;
        updateCoinCount();
    }

    // Coins still flying when the scene changes (Back after the level's last picture) are credited
    // here, since their coroutines stop with it.
    void OnDestroy()
    {
        Settings.get().numCoinHints += iCoinsInFlight;
    }

    /// <summary>
    /// Cancels any pending call of itself and closes the layer as Pause does.
    /// </summary>
    void goToBack()
    {
        CancelInvoke("goToBack");
        pauseButtontap(null);
    }

    /// <summary>
    /// Activates the tile, colours its label if asked, grows it to 1.2 in 0.1 s and then eases it
    /// back to 1 in 0.3 s.
    /// </summary>
    IEnumerator showTileAni(float delay, GameObject go, bool isSetColor)
    {
        yield return new WaitForSeconds(delay);

        go.SetActive(true);
        if (isSetColor)
        {
            UILabel lable = go.GetComponentInChildren<UILabel>();
            lable.color = new Color(0.08f, 0.73f, 0.145f);
        }

        TweenScale ts1 = go.GetComponent<TweenScale>();
        ts1.Reset();
        ts1.from = new Vector3(1, 1, 1);
        ts1.to = new Vector3(1.2f, 1.2f, 1.2f);
        ts1.duration = 0.1f;
        ts1.PlayForward();

        yield return new WaitForSeconds(0.1f);

        ts1.Reset();
        ts1.from = new Vector3(1.2f, 1.2f, 1.2f);
        ts1.to = new Vector3(1, 1, 1);
        ts1.duration = 0.3f;
        ts1.PlayForward();
    }

    /// <summary>
    /// Marks the answer as wrong: the labels turn red and each tile shakes ±14 units. The shake is
    /// 0.075 s out, three 0.15 s swings and 0.075 s back, 0.6 s in all. The red mark stays until a
    /// letter is taken back out.
    /// </summary>
    void inCorrectAnimation()
    {
        soundManager.PlayAudio(SoundManager.PLAY_LIST.WRONG_ANSWER);
        bIsRedMark = true;

        foreach (Transform trObj in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar)
        {
            if (trObj != null)
            {
                arrAnsTileX.Add(trObj.localPosition.x);
                UILabel lable = trObj.GetComponentInChildren<UILabel>();
                lable.color = Color.red;
            }
        }

        int cnt = 0;

        foreach (Transform manaAnsTileObj in AnswerTilesManager_Script.arrAnsTileGameObjWithSpesialChar)
        {
            // Null slots have no saved x, as in the loop above, so they are skipped without
            // advancing cnt.
            if (manaAnsTileObj == null)
            {
                continue;
            }
            // An earlier shake's tweens are removed first, so they do not pile up on the tile.
            foreach (TweenPosition oldTween in manaAnsTileObj.GetComponents<TweenPosition>())
            {
                Object.Destroy(oldTween);
            }
            float shakeW = 14f;
            float dly = 0;
            float drt = 0.15f;

            // cnt counts only non-null tiles, in the same order as the positions saved above.
            TweenPosition tp00 = manaAnsTileObj.gameObject.AddComponent<TweenPosition>();
            tp00.from = new Vector3(arrAnsTileX[cnt], manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp00.to = new Vector3(arrAnsTileX[cnt] + shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp00.method = UITweener.Method.Linear;
            tp00.style = UITweener.Style.Once;
            tp00.ignoreTimeScale = false;
            tp00.delay = dly;
            tp00.duration = drt / 2;
            dly += drt / 2;

            TweenPosition tp = manaAnsTileObj.gameObject.AddComponent<TweenPosition>();
            tp.from = new Vector3(arrAnsTileX[cnt] + shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp.to = new Vector3(arrAnsTileX[cnt] - shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp.method = UITweener.Method.Linear;
            tp.style = UITweener.Style.Once;
            tp.delay = dly;
            tp.ignoreTimeScale = false;
            tp.duration = drt;
            dly += drt;

            TweenPosition tp1 = manaAnsTileObj.gameObject.AddComponent<TweenPosition>();
            tp1.from = new Vector3(arrAnsTileX[cnt] - shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp1.to = new Vector3(arrAnsTileX[cnt] + shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp1.method = UITweener.Method.Linear;
            tp1.style = UITweener.Style.Once;
            tp1.delay = dly;
            tp1.ignoreTimeScale = false;
            tp1.duration = drt;
            dly += drt;

            TweenPosition tp2 = manaAnsTileObj.gameObject.AddComponent<TweenPosition>();
            tp2.from = new Vector3(arrAnsTileX[cnt] + shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp2.to = new Vector3(arrAnsTileX[cnt] - shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp2.method = UITweener.Method.Linear;
            tp2.style = UITweener.Style.Once;
            tp2.delay = dly;
            tp2.ignoreTimeScale = false;
            tp2.duration = drt;
            dly += drt;

            TweenPosition tp3 = manaAnsTileObj.gameObject.AddComponent<TweenPosition>();
            tp3.from = new Vector3(arrAnsTileX[cnt] - shakeW, manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp3.to = new Vector3(arrAnsTileX[cnt], manaAnsTileObj.transform.localPosition.y, manaAnsTileObj.transform.localPosition.z);
            tp3.method = UITweener.Method.Linear;
            tp3.style = UITweener.Style.Once;
            tp3.delay = dly;
            tp3.ignoreTimeScale = false;
            tp3.duration = drt / 2;
            cnt++;
        }
    }

    /// <summary>
    /// Opens the coin store through CoinStoreButtonTap, so its guards apply.
    /// </summary>
    private void showInAppPurchasePopup()
    {
		CoinStoreButtonTap (null);
    }

    private void InAppPurchaseClosed()
    {
    }

    /// <summary>
    /// A success on the remove-ads product sets isRemoveAds; failure and cancellation show the same
    /// message.
    /// </summary>
    private void OnInAppPurchaseDone(PurchaseStatus status)
    {
        Util.Log(" OnInAppPurchaseDone : in game " + PurchaseStatus.Success);
        Etcetera.HideProgressDialog();
        CancelInvoke("++++++++ OnInAppPurchaseDone +++++++++ handleTimeOut");
        if (status == PurchaseStatus.Success)
        {
            Etcetera.ShowAlert("Purchase Successful", string.Empty, "Ok", null, (action) =>
            {

            });

            if (currStoreItem.ProductId.Equals(Constants.IN_APP_REMOVE_ADS_ID))
            {
                Settings.get().isRemoveAds = true;
            }
        }
        else if (status == PurchaseStatus.Failure)
        {
            Etcetera.ShowAlert("Purchase Failed", "Please try again after some time.", "Ok", null, (action) =>
            {

            });
        }
        else if (status == PurchaseStatus.Cancelled)
        {
            Etcetera.ShowAlert("Purchase Failed", "Please try again after some time.", "Ok", null, (action) =>
            {

            });
        }
    }
    
    private void GameCompleted()
    {
        m_GameCompletedScreen.SetActive(true);
    }

    /// <summary>
    /// Snaps the grid 20% of the real screen height below its rest position and tweens it back. The
    /// button animations below do the same horizontally by half the screen width: plot and pause
    /// come from the left, share and store from the right.
    /// </summary>
    private void QusGridInAnimation(float dly, float drt)
    {
        Vector3 v3_From = new Vector3(v3_QusGrid.x, v3_QusGrid.y - (Screen.height * 0.2f), v3_QusGrid.z);
        m_QusGrid.transform.localPosition = v3_From;

        TweenPosition tPosition = m_QusGrid.GetComponent<TweenPosition>();
        tPosition.Reset();
        tPosition.method = UITweener.Method.Linear;
        tPosition.style = UITweener.Style.Once;
        tPosition.from = v3_From;
        tPosition.to = v3_QusGrid;
        tPosition.delay = dly;
        tPosition.duration = drt;
        tPosition.PlayForward();
    } // func: QusGridInAnimation

    private void ShareButtonInAnimation(float dly, float drt)
    {
        Vector3 v3_From = new Vector3(v3_ShareButton.x +(Screen.width * 0.5f), v3_ShareButton.y, v3_ShareButton.z);
        m_ShareButton.transform.localPosition = v3_From;

        TweenPosition tPosition = m_ShareButton.GetComponent<TweenPosition>();
        tPosition.Reset();
        tPosition.method = UITweener.Method.Linear;
        tPosition.style = UITweener.Style.Once;
        tPosition.from = v3_From;
        tPosition.to = v3_ShareButton;
        tPosition.delay = dly;
        tPosition.duration = drt;
        tPosition.PlayForward();
    } // func: ShareButtonInAnimation

    private void PlotHintButtonInAnimation(float dly, float drt)
    {
        Vector3 v3_From = new Vector3(v3_PlotHintButton.x - (Screen.width * 0.5f), v3_PlotHintButton.y, v3_PlotHintButton.z);
        m_PlotHintButton.transform.localPosition = v3_From;

        TweenPosition tPosition = m_PlotHintButton.GetComponent<TweenPosition>();
        tPosition.Reset();
        tPosition.method = UITweener.Method.Linear;
        tPosition.style = UITweener.Style.Once;
        tPosition.from = v3_From;
        tPosition.to = v3_PlotHintButton;
        tPosition.delay = dly;
        tPosition.duration = drt;
        tPosition.PlayForward();
    } // func: PlotHintButtonInAnimation

    private void PauseButtonButtonInAnimation(float dly, float drt)
    {
        Vector3 v3_From = new Vector3(v3_PauseButton.x - (Screen.width * 0.5f), v3_PauseButton.y, v3_PauseButton.z);
        m_PauseButton.transform.localPosition = v3_From;

        TweenPosition tPosition = m_PauseButton.GetComponent<TweenPosition>();
        tPosition.Reset();
        tPosition.method = UITweener.Method.Linear;
        tPosition.style = UITweener.Style.Once;
        tPosition.from = v3_From;
        tPosition.to = v3_PauseButton;
        tPosition.delay = dly;
        tPosition.duration = drt;
        tPosition.PlayForward();
    } // func: PauseButtonButtonInAnimation

    private void CoinStoreButtonInAnimation(float dly, float drt)
    {
        Vector3 v3_From = new Vector3(v3_CoinStoreButton.x + (Screen.width * 0.5f), v3_CoinStoreButton.y, v3_CoinStoreButton.z);
        m_CoinStoreButton.transform.localPosition = v3_From;

        TweenPosition tPosition = m_CoinStoreButton.GetComponent<TweenPosition>();
        tPosition.Reset();
        tPosition.method = UITweener.Method.Linear;
        tPosition.style = UITweener.Style.Once;
        tPosition.from = v3_From;
        tPosition.to = v3_CoinStoreButton;
        tPosition.delay = dly;
        tPosition.duration = drt;
        tPosition.PlayForward();
    } // func: CoinStoreButtonInAnimation

    /// <summary>
    /// All five elements slide in together over 0.8 s, with no delay.
    /// </summary>
    private void callInAnimationElement()
    {
        QusGridInAnimation(0, 0.8f);
        ShareButtonInAnimation(0, 0.8f);
        PlotHintButtonInAnimation(0, 0.8f);
        PauseButtonButtonInAnimation(0, 0.8f);
        CoinStoreButtonInAnimation(0, 0.8f);
    }


    /// <summary>
    /// Saves each element's current position as its rest position and moves it to its slide-in
    /// start at once, so nothing shows at rest before the tweens begin. It then activates all five
    /// elements.
    /// </summary>
    private void setInGameElementPos()
    {
        v3_QusGrid = m_QusGrid.transform.localPosition;
        v3_ShareButton = m_ShareButton.transform.localPosition;
        v3_PlotHintButton = m_PlotHintButton.transform.localPosition;
        v3_PauseButton = m_PauseButton.transform.localPosition;
        v3_CoinStoreButton = m_CoinStoreButton.transform.localPosition;

        m_QusGrid.transform.localPosition = new Vector3(v3_QusGrid.x, v3_QusGrid.y - (Screen.height * 0.2f), v3_QusGrid.z);
        m_PlotHintButton.transform.localPosition = new Vector3(v3_PlotHintButton.x - (Screen.width * 0.5f), v3_PlotHintButton.y, v3_PlotHintButton.z);
        m_PauseButton.transform.localPosition = new Vector3(v3_PauseButton.x - (Screen.width * 0.5f), v3_PauseButton.y, v3_PauseButton.z);
        m_ShareButton.transform.localPosition = new Vector3(v3_ShareButton.x + (Screen.width * 0.5f), v3_ShareButton.y, v3_ShareButton.z);
        m_CoinStoreButton.transform.localPosition = new Vector3(v3_CoinStoreButton.x + (Screen.width * 0.5f), v3_CoinStoreButton.y, v3_CoinStoreButton.z);

        m_PlotHintButton.SetActive(true);
        m_ShareButton.SetActive(true);
        m_QusGrid.SetActive(true);
        m_PauseButton.SetActive(true);
        m_CoinStoreButton.SetActive(true);
    }
}
