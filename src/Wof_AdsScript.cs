/*
 * Runs a full-screen ad for another game. The hero walks in from the left edge, then settles into
 * a stamping pose that reveals the close and install buttons. Install records the tap in Settings
 * and opens the store link. Close, or the Escape key, stops the pending animation steps, runs the
 * hero off to the right and loads the in-game scene. Opening the ad also moves Settings on to the
 * next level and resets its question index.
 */
using UnityEngine;
using System.Collections;

public class WOF_AdsScript : MonoBehaviour
{
    enum HeroAniType
    {
        Walk,
        SubtleStamp,
        BackPoses,
        Run
    };

    public UITexture m_White_BG;

    public GameObject m_StumblingHero;
    public GameObject m_ClosedButton;
    public GameObject m_InstallButton;

    public GameObject m_iOS_Container;
    public GameObject m_android_Container;

    private Vector3 v3_HeroPos;

    private bool isTouchEnabled = false;

    public GameObject m_SoundManager;

    private SoundManager soundManager;

    /// <summary>
    /// Fixed layout size used for the off-screen start and end x positions, not the device's real
    /// resolution.
    /// </summary>
    private float screenW = 960;
    private float screenH = 1280;


    void Start()
    {
        soundManager = m_SoundManager.GetComponent<SoundManager>();

        // The Android container is always shown and the iOS one hidden, whatever the platform.
        m_android_Container.SetActive(true);
        m_iOS_Container.SetActive(false);

        m_ClosedButton.SetActive(false);
        m_InstallButton.SetActive(false);

        // The hero's placed position is the end point of the walk-in and supplies the y and z for
        // the run-off.
        v3_HeroPos = m_StumblingHero.transform.localPosition;

        initHero();

        UIEventListener.Get(m_ClosedButton).onClick += ClosedButtonTap;
        UIEventListener.Get(m_InstallButton).onClick += InstallButtonTap;

        FlurrySessionManager.instance.LogEvent(Constants.HHInstallShown);


        // The level counter moves forward as soon as the ad appears, so the in-game scene loaded
        // on close starts the next level from its first question.
        Settings.get().currentlevelId++;
        Settings.get().currentQuestionIndex = 0;
    }

    // ---------------------------------------------------------------------------
    // On Update get called every frame
    // ---------------------------------------------------------------------------
    void Update()
    {
        // The Escape key, which is the Android back button, behaves exactly like tapping close.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClosedButtonTap(null);
        }
    }//End Update
	
    private void initHero()
    {
        CancelInvoke("initHero");

        // Starts the hero just past the left edge, at minus half of the screen width plus the
        // hero's x scale. With a width of 960 and a scale of 200, x is -580.
        m_StumblingHero.transform.localPosition = new Vector3(-(screenW + m_StumblingHero.transform.localScale.x) * 0.5f, v3_HeroPos.y, v3_HeroPos.z);

        StartCoroutine(setHeroAnimation(0f, HeroAniType.Walk));
        StartCoroutine(MoveHero(0f, m_StumblingHero.transform.localPosition, v3_HeroPos, 3f));

        // The 3-second delay matches the walk tween, so the stamping pose and the buttons appear
        // when the hero arrives.
        StartCoroutine(setHeroAnimation(3f, HeroAniType.SubtleStamp));



    }//End initHero

    private IEnumerator setHeroAnimation(float delay, HeroAniType type)
    {
        yield return new WaitForSeconds(delay);

        UISprite sprite = m_StumblingHero.GetComponent<UISprite>();
        UISpriteAnimation spriteAnimation = m_StumblingHero.GetComponent<UISpriteAnimation>();

        // The atlas path is this base plus a folder for each pose. Frame names start with the
        // prefix set on the sprite animation.
        string resAppropriatePath = "Animations/Ronald/NORMAL_TSHIRT/";

        switch (type)
        {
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
                // The buttons are revealed only when this pose starts, so the player cannot close
                // or install during the walk-in.
                m_ClosedButton.SetActive(true);
                m_InstallButton.SetActive(true);

                resAppropriatePath += "SubtleStamp";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "SubtleStamp1";
                sprite.MakePixelPerfect();
				

                spriteAnimation.namePrefix = "SubtleStamp";
                spriteAnimation.framesPerSecond = 3;
                spriteAnimation.loop = true;

                break;
            case HeroAniType.BackPoses:

                resAppropriatePath += "NormalStoryPoses/Back";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "Back";
                sprite.MakePixelPerfect();


                spriteAnimation.namePrefix = "Back";
                spriteAnimation.framesPerSecond = 3;
                // This is the only pose that does not loop; it plays once and stops.
                spriteAnimation.loop = false;

                break;
            case HeroAniType.Run:

                resAppropriatePath += "Run";
                sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
                sprite.spriteName = "Run1";
                sprite.MakePixelPerfect();


                spriteAnimation.namePrefix = "Run";
                spriteAnimation.framesPerSecond = 8;
                spriteAnimation.loop = true;

                break;
        }
    }//End setHeroAnimation

    private IEnumerator MoveHero(float delay, Vector3 v3_From, Vector3 v3_To, float duration)
    {
        yield return new WaitForSeconds(delay);

        // Reset restarts the tween from the given start point, even if an earlier move is still
        // under way.
        TweenPosition tp = m_StumblingHero.GetComponent<TweenPosition>();
        tp.Reset();
        tp.from = v3_From;
        tp.to = v3_To;
        tp.duration = duration;
        tp.Play(true);

    }//End MoveHero

    private void InstallButtonTap(GameObject go)
    {
        // Sets a 15-second timer and a flag in the shared Settings. This only records the tap; the
        // ad stays open.
        Settings.get().fTappedOnInstallButtonTimer = 15f;
        Settings.get().IsTappedOnInstallButton = true;

        FlurrySessionManager.instance.LogEvent(Constants.HHInstallTapped);

        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
        Application.OpenURL(Constants.GTM_HOLLYWOOD_HERO_APP_URL);
    }//End InstallButtonTap

    private void ClosedButtonTap(GameObject go)
    {
        FlurrySessionManager.instance.LogEvent(Constants.HHInstallClosedTapped);

        m_ClosedButton.SetActive(false);
        m_InstallButton.SetActive(false);

        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);

        // A walk-in still under way must not bring the stamp pose and the buttons back.
        StopAllCoroutines();
        StartCoroutine(setHeroAnimation(0f, HeroAniType.Run));

        // Runs to x = 480 with the fixed 960 width, which is the right edge of the layout.
        Vector3 to = new Vector3(screenW*0.5f, v3_HeroPos.y, v3_HeroPos.z);
        StartCoroutine(MoveHero(0f, m_StumblingHero.transform.localPosition, to, 2f));

        // Loads the scene 0.2 seconds after the 2-second run ends, so the run can finish on screen
        // first.
        Invoke("GoToInGameScene", 2.2f);
    }//End ClosedButtonTap

    private void GoToInGameScene()
    {
        // Drops any other pending calls, for example from repeated Escape presses, so the scene
        // loads only once.
        CancelInvoke("GoToInGameScene");
        Application.LoadLevel("WOF_InGameScene");
    }//End GoToInGameScene

}//End Class
