/*
 * Runs the main menu. On a first show the hero walks in from off screen, settles into an idle
 * stomp, and then the buttons appear; otherwise everything is placed at its final spot at once.
 * Play, Settings and free-coin taps share one touch latch, so the first tap wins and later taps
 * are ignored until the next scene loads. Play chains timed coroutines (cheer, spin, slide right)
 * before an Invoke loads the game scene. Start also copies the bundled database into persistent
 * storage when none exists there, or migrates the existing copy.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml.XPath;

public class WOF_MainMenuScript : MonoBehaviour
{
	
	
	
    /// <summary>
    /// Animation states the hero sprite can switch to; setHeroAnimation maps each one to an atlas,
    /// a first frame and a frame rate.
    /// </summary>
    private enum HeroAniType
    {
        Walk,
        SubtleStamp,
        Cheerful,
        SpinTransition
    }
	
	public GameObject		m_StumblingHero;
	public GameObject		m_SettingsButton;
	public GameObject		m_PlayButton;
	public GameObject		m_SoundManager;
	 
	
	public GameObject		m_StumblingHeroText;
	public GameObject		m_WallOfFrame;
	public GameObject		m_StreakContainer;
	public UILabel 			m_Streak_Label;
	
	
	StoreItem currStoreItem;
	
	
	public GameObject m_FreeCoinButton;
		
	private SoundManager soundManager;
	private Loop_BG_Sound_Manager loop_BG_Sound_Manager;
	/// <summary>
	/// Hero's resting local position, read from the scene before any move; the walk-in ends here
	/// and the Play slide keeps its y and z.
	/// </summary>
	private Vector3 		v3_HeroPos;
	/// <summary>
	/// Latch cleared by the first Play, Settings or free-coin tap so only one scene change starts;
	/// Update also hides the free-coin button while it is false.
	/// </summary>
	private bool isTouchEnabled;
	
	bool isPrePopup = true;
    bool isPostPopup = true;
	
	/// <summary>
	/// Fixed layout size for hero movement: half of screenW (480) is the x the hero slides to on
	/// Play, and the walk-in starts half of screenW plus the hero's width to the left.
	/// </summary>
	float screenW = 960;
	float screenH = 1280;
	
	[SerializeField] private GameObject m_LoopBGSoundManager;
	
	void Awake ()
	{
		
		// The name check stops a second copy being made when an object with that name already
		// exists; the clone is renamed because Instantiate appends "(Clone)", and Start finds it
		// by this exact name.
		if(GameObject.Find("LoopBGSoundManager") == null && m_LoopBGSoundManager != null)
		{
			GameObject loopBGSound = (GameObject)Instantiate(m_LoopBGSoundManager, Vector3.zero, Quaternion.identity);
			loopBGSound.name = "LoopBGSoundManager";
		}
	
	}

	
	void Start ()
	{
		UIEventListener.Get(m_FreeCoinButton).onClick += FreeCoinButtonTapped;
		soundManager = m_SoundManager.GetComponent<SoundManager>();
		loop_BG_Sound_Manager = GameObject.Find ("LoopBGSoundManager").GetComponent<Loop_BG_Sound_Manager> ();
		
		
		m_Streak_Label.text = "" + Settings.get().gameStrike;
		
		// The flag chooses between the walk-in intro and a static layout; the SubtleStamp case in
		// setHeroAnimation sets it back to false.
		if(Settings.get().isHeroMoveLeftToRight)
		{
			TweenPosition tp_text = m_StumblingHeroText.GetComponent<TweenPosition>();
			tp_text.enabled = true;
			
			tp_text = m_WallOfFrame.GetComponent<TweenPosition>();
			tp_text.enabled = true;
			
			// Buttons stay hidden during the walk-in; initHero shows them again 2.1 seconds later.
			m_SettingsButton.SetActive(false);
			m_PlayButton.SetActive(false);
			m_FreeCoinButton.SetActive(false);
			m_StreakContainer.SetActive(false);
			
			initHero();
		}
		else
		{
			v3_HeroPos = m_StumblingHero.transform.localPosition;
			
			// A zero-duration 0-to-1 alpha tween makes the play button fully visible at once, with
			// no fade.
			TweenAlpha ta = m_PlayButton.GetComponent<TweenAlpha>();
			ta.Reset();
			ta.delay = 0;
			ta.duration = 0;
			ta.to = 1;
			ta.from = 0;
			ta.enabled = true;
			
			TweenPosition tp_text = m_StumblingHeroText.GetComponent<TweenPosition>();			
			tp_text.enabled = false;
			
			tp_text = m_WallOfFrame.GetComponent<TweenPosition>();
			tp_text.enabled = false;
			
			// With tweens off, the wall and title text are placed at their end positions by hand:
			// wall at the origin, text under it by half the wall's height plus 0.7 of its own. For
			// a wall y-scale of 600 and text y-scale of 100, the text lands at y = -(300 + 70) =
			// -370.
			m_WallOfFrame.transform.localPosition = new Vector3(0, 0, m_WallOfFrame.transform.localPosition.z);
			
			m_StumblingHeroText.transform.localPosition = new Vector3(0, 
																		-( (m_WallOfFrame.transform.localScale.y * 0.5f)+
																		(m_StumblingHeroText.transform.localScale.y * 0.7f)), 
																		m_StumblingHeroText.transform.localPosition.z);
			
			
			
			StartCoroutine(setHeroAnimation(0, HeroAniType.SubtleStamp));
		}
		
		UIEventListener.Get(m_PlayButton).onClick += PLayButtonTap;
		UIEventListener.Get(m_SettingsButton).onClick += SettingsButtonTap;
		
		isTouchEnabled = true;
		
		
		// With no copy in persistent storage, MoveDb copies the bundled file and migrates after
		// writing it; an existing copy is migrated right away.
		if (!File.Exists(Application.persistentDataPath + "/SH_WallOfFame.db")) 
		{
			StartCoroutine(MoveDb());
		}else{
			Database.MigrateSchemaToLatest();
		}
		
		// Runs only while listApps has no entries, so revisiting the menu does not repeat it once
		// the list is filled.
		if (AdHandler.listApps.Count <= 0) {
			AdHandler.GetAdSniffer ();
		}
	}
	
	void Update()
	{
		
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			// The app quits only when the pressed alert button's label contains "Yes"; any other
			// choice just closes the alert.
			Etcetera.ShowAlert("Quit","Do you want to quit the game?","Yes","No", delegate(string clicked){
						if (clicked.Contains("Yes")) { 
							Application.Quit();
						}
					});
		} 
		
		
		// The free coin button shows with the play button, after the hero's walk-in.
		if(Settings.get().isUnlimited || !isTouchEnabled || !m_PlayButton.activeSelf)
		{
			m_FreeCoinButton.SetActive(false);
		}
		else
		{
			m_FreeCoinButton.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Hides the buttons at once and cheers at 0 s. From 0.8 s it spins and slides the hero to x =
	/// 480 over 1 s, then loads the game scene at 1.85 s (0.8 + 1.05).
	/// </summary>
	void PLayButtonTap(GameObject go)
	{
		if(!isTouchEnabled){return;}
		isTouchEnabled = false;
		Settings.get().isShowAd = false;
		
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		
		float delay = 0;
		
		StartCoroutine(setActiveButton(0, false));
		StartCoroutine(setHeroAnimation(delay, HeroAniType.Cheerful));
		delay = delay + 0.8f;
		StartCoroutine(setHeroAnimation(delay, HeroAniType.SpinTransition));
		
		
		Vector3 heroPosTo = new Vector3((screenW *.5f),
										v3_HeroPos.y,
										v3_HeroPos.z);
		
		StartCoroutine(MoveHero(delay, 
								m_StumblingHero.transform.localPosition,
								heroPosTo,
								1));
		
		delay = delay + 1.05f;
		
			Invoke("LoadScene", delay);
				
		
	}
	
	void LoadScene()
	{
			// Drops any other LoadScene call still scheduled on this object before switching
			// scenes.
			CancelInvoke("LoadScene");
			Application. LoadLevel("WOF_InGameScene");
	}
	
	void SettingsButtonTap(GameObject go)
	{
		if(!isTouchEnabled){return;}
		isTouchEnabled = false;
		
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		
		Application. LoadLevel("WOF_SettingsScene");
	}
	
	/// <summary>
	/// Shows or hides the settings, play, free-coin and streak objects together after the delay;
	/// Update may hide the free-coin button again on the next frame.
	/// </summary>
	IEnumerator setActiveButton(float delay, bool isVisiable)
	{
		yield return new WaitForSeconds(delay);
		
		if(isVisiable)
		{
			m_SettingsButton.SetActive(true);
			m_PlayButton.SetActive(true);
			m_FreeCoinButton.SetActive(true);
			m_StreakContainer.SetActive(true);
		}
		else
		{
			m_SettingsButton.SetActive(false);
			m_PlayButton.SetActive(false);
			m_FreeCoinButton.SetActive(false);
			m_StreakContainer.SetActive(false);
		}
	}
	
	/// <summary>
	/// Moves the hero off the left edge and walks it back to its saved position over 2 s. It
	/// switches to the idle stomp at 2 s and shows the buttons at 2.1 s.
	/// </summary>
	void initHero()
	{
		v3_HeroPos = m_StumblingHero.transform.localPosition;
			
		// Start x is -(screenW + hero width) / 2, so a centred hero whose width is its x scale
		// begins just past the left border; a 200-wide hero starts at -(960 + 200) * 0.5 = -580.
		m_StumblingHero.transform.localPosition = new Vector3	(-((screenW) + m_StumblingHero.transform.localScale.x)*0.5f,
																 v3_HeroPos.y,
																 v3_HeroPos.z);
		
		StartCoroutine(setHeroAnimation(0, HeroAniType.Walk));
		
		StartCoroutine(MoveHero(0, 
								m_StumblingHero.transform.localPosition,
								v3_HeroPos,
								2));
		
		StartCoroutine(setHeroAnimation(2, HeroAniType.SubtleStamp));
		StartCoroutine(setActiveButton(2.1f, true));
	}
	
	/// <summary>
	/// Swaps the hero's look after a delay. Each case loads an atlas from Resources under the base
	/// path, shows its first frame, and resizes the sprite to that frame with MakePixelPerfect. It
	/// then sets the frame-name prefix and rate the animation cycles through; if no UIAtlas loads,
	/// the as-cast leaves the atlas null.
	/// </summary>
	IEnumerator setHeroAnimation(float delay, HeroAniType type)
	{
		yield return new WaitForSeconds(delay);
		UISprite sprite = m_StumblingHero.GetComponent<UISprite>();
		UISpriteAnimation spriteAnimation = m_StumblingHero.GetComponent<UISpriteAnimation>();
		string resAppropriatePath = "Animations/Ronald/NORMAL_TSHIRT/";
		switch(type)
		{
		case HeroAniType.Walk:
			{				
				resAppropriatePath = resAppropriatePath + "Walk";
				sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
				sprite.spriteName = "Walk01";
				sprite.MakePixelPerfect();
				
				spriteAnimation.namePrefix = "Walk";
				spriteAnimation.framesPerSecond = 12;
				spriteAnimation.loop = true;
				
			}
			break;
		case HeroAniType.SubtleStamp:
			{
				
				resAppropriatePath = resAppropriatePath + "SubtleStamp";
				sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
				sprite.spriteName = "SubtleStamp1";
				sprite.MakePixelPerfect();
				
				spriteAnimation.namePrefix = "SubtleStamp";
				spriteAnimation.framesPerSecond = 3;
				spriteAnimation.loop = true;
				
				// Reaching the idle pose clears the walk-in flag, so the next Start uses the
				// static layout.
				Settings.get().isHeroMoveLeftToRight = false;
			}
			break;
		case HeroAniType.Cheerful:
			{
				
				resAppropriatePath = resAppropriatePath + "NormalStoryPoses/BackAndCheerful";
				sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
				sprite.spriteName = "Cheerful";
				sprite.MakePixelPerfect();
				
				spriteAnimation.namePrefix = "Cheerful";
				spriteAnimation.framesPerSecond = 5;
				spriteAnimation.loop = true;
				
				
			}
			break;
		case HeroAniType.SpinTransition:
			{
				soundManager.PlayAudio(SoundManager.PLAY_LIST.RONALD_SPIN);
				
				resAppropriatePath = resAppropriatePath + "SpinTransition";
				sprite.atlas = Resources.Load(resAppropriatePath, typeof(UIAtlas)) as UIAtlas;
				sprite.spriteName = "SpinTransition1";
				sprite.MakePixelPerfect();
				
				spriteAnimation.namePrefix = "SpinTransition";
				spriteAnimation.framesPerSecond = 5;
				spriteAnimation.loop = true;				
				
			}
			break;
		}
	}
	
	/// <summary>
	/// Restarts the hero's TweenPosition after the delay; Reset and the explicit from value make
	/// each call begin at v3_From rather than where an earlier tween stopped, and Play(true) runs
	/// it forward.
	/// </summary>
	IEnumerator MoveHero(float delay,
						 Vector3 v3_From,
						 Vector3 v3_To,
						 float duration)
	{
		yield return new WaitForSeconds(delay);
		
		TweenPosition tp = m_StumblingHero.GetComponent<TweenPosition>();		
		tp.Reset();
		tp.delay = 0;
		tp.from = v3_From;
		tp.to = v3_To;
		tp.duration = duration;
		tp.Play(true);
	}
	
	/// <summary>
	/// Copies the bundled database from streaming assets to persistent storage; migration is called
	/// only after WriteAllBytes, so on this path the persistent file already exists.
	/// </summary>
	IEnumerator MoveDb()
    {
		 print (" [ MoveDb ] "); 
		string filePath = Application.streamingAssetsPath + "/SH_WallOfFame.db";
		
		byte[] data;
		
		// A path containing "://" is a URL (streaming assets packed inside the app archive, as on
		// Android), which File cannot read, so WWW fetches it and the coroutine waits until the
		// download finishes.
		if (filePath.Contains("://")) 
		{
			Util.Log(  "filePath latest" + filePath);
            WWW www = new WWW(filePath);
            yield return www;
            data = www.bytes;
			Util.Log ( "SCRIPT:::in APK " + data);
            
		} 
		else 
		{
            data = File.ReadAllBytes(filePath);
        } 
        filePath = Application.persistentDataPath + "/SH_WallOfFame.db";
        File.WriteAllBytes(filePath, data);		
		Database.MigrateSchemaToLatest();		
    }
	
	void FreeCoinButtonTapped(GameObject go)
	{
		if(!isTouchEnabled){return;}
		isTouchEnabled = false;
		
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		Application. LoadLevel("WOF_FreeCoinScene");
	}
	
	/// <summary>
	/// Asks for confirmation, then checks for a network connection before starting the remove-ads
	/// purchase; currStoreItem keeps the item so OnInAppPurchaseDone can read its product id.
	/// </summary>
	void ReamoveAdsButton (GameObject go)
	{
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		
		Etcetera.ShowAlert("Remove Ads", "Are you sure you want to remove ads?", "Yes", "No", delegate(string clicked) {
					if (clicked.Contains("Yes")) {
							if(Application.internetReachability == NetworkReachability.NotReachable){
								Etcetera.ShowAlert("Alert","Your internet connection is not available","OK");
							
							}else{
								currStoreItem = null;
								currStoreItem = Store.GetStoreItemByIdentifier(Constants.IN_APP_REMOVE_ADS_ID);
								
								Store.Purchase(currStoreItem, OnInAppPurchaseDone);
							}
					}
				});
	}
	
				
	/// <summary>
	/// Hides the progress dialog, then alerts on the result; ads are marked removed only on success
	/// for the remove-ads product. Failure and Cancelled show the same alert, and any other status
	/// shows none.
	/// </summary>
	void OnInAppPurchaseDone (PurchaseStatus status)
	{
		Util.Log(" OnInAppPurchaseDone : main menu " + PurchaseStatus.Success);
		Etcetera.HideProgressDialog();
		
		if (status == PurchaseStatus.Success) 
		{
			Etcetera.ShowAlert("Purchase Successful", "", "Ok", null, delegate(string action) {
				
			});
			
			if (currStoreItem.ProductId.Equals(Constants.IN_APP_REMOVE_ADS_ID)) 
			{
				Settings.get().isRemoveAds = true;
			}
		}
		else if (status == PurchaseStatus.Failure) 
		{
			Etcetera.ShowAlert("Purchase Failed", "Please try again after some time.", "Ok", null, delegate(string action) {
				
			});
			
		} 
		else if (status == PurchaseStatus.Cancelled) 
		{
			Etcetera.ShowAlert("Purchase Failed", "Please try again after some time.", "Ok", null, delegate(string action) {
				
			});
		}
	}

}
