/*
 * Builds the settings screen from a list deserialized from a resource: one prefab row per entry,
 * laid out against the background panel's scale, with its button renamed to the entry's title.
 * Every button tap goes through ButtonTapped, which matches that name against the title constants,
 * ignoring case, and runs the toggle, reset, support or restore action. Toggles flip the matching
 * flag in Settings and swap the button sprite; the music toggle also starts or stops the looping
 * background sound. Back and Escape share a touch latch and return to the main menu.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class WOF_SettingManager : MonoBehaviour
{
	public GameObject		m_SettingsItemGrid;
	public GameObject		m_SettingsItemPrefab;
	public GameObject		m_SoundManager;
	public GameObject		m_ClosedButton;
	public GameObject		m_Settings_BG;
	public GameObject		m_Settings_Flag;
	
	public UILabel 			lbl_CoinNumber;
	
	/// <summary>
	/// Scratch references to the current row's parts, reassigned on each pass of InitStoreList's
	/// loop.
	/// </summary>
	Transform Tr_Row_Base;
	Transform Tr_Text_Button;
	Transform Tr_TitleLabel;
	Transform Tr_ButtonLabel;
	
	private SoundManager soundManager;
	
	
	public InAppPurchaseManager InAppPurchase;
	
	
	private bool isTouchEnabled;
	
	private Loop_BG_Sound_Manager loop_BG_Sound_Manager;
	
	
	/// <summary>
	/// Replaced by the deserialized list in InitStoreList; its count sets the grid's vertical
	/// offset.
	/// </summary>
	List<SettingsItem> arrItems = new List<SettingsItem>();
	/// <summary>
	/// Header height; half of it is added to the grid's y offset.
	/// </summary>
	float fHeader = 50;
	
	/// <summary>
	/// Copies of the Settings toggles, read at the start of InitStoreList to pick each row's first
	/// sprite.
	/// </summary>
	bool isMusicOn = true;
	bool isSoundFX = true;
	bool isNotificationOn = true;
	
	/// <summary>
	/// Titles that ButtonTapped and InitStoreList compare against, ignoring case; an entry whose
	/// title matches none gets a row whose tap only plays the sound.
	/// </summary>
	public static string MUSIC_TITLE			= "Music";
	public static string SOUND_TITLE			= "Sound FX";
	public static string NOTIFICATION_TITLE		= "Notifications";
	
	public static string RESET_TITLE			= "Reset Progress";
	public static string SUPPORT_TITLE			= "Support";
	public static string RESTORE_TITLE			= "Restore Purchases";

	// Use this for initialization
	void Start ()
	{
		// Finds the background sound object by the name the main menu gives it; MusicButtonTapped
		// starts and stops it.
		loop_BG_Sound_Manager = GameObject.Find ("LoopBGSoundManager").GetComponent<Loop_BG_Sound_Manager> ();		
		
		UIEventListener.Get(m_ClosedButton).onClick += BackButtonTapped;
		
		soundManager = m_SoundManager.GetComponent<SoundManager>();
		
		lbl_CoinNumber.text = "" + Settings.get().numCoinHints;
		
		InitStoreList();
		
		isTouchEnabled = true;
	}
	
	/// <summary>
	/// Creates one row per settings entry, then positions the grid, the close button and the flag
	/// from the background panel's scale.
	/// </summary>
	public void InitStoreList()
	{
		isMusicOn = Settings.get().isMusicOn;
		isSoundFX = Settings.get().isSoundFX;
		isNotificationOn = Settings.get().isNotifications;
		
		int index = 0;
		
		arrItems = Util.DeSerializeFromResource<List<SettingsItem>>("android_SettingsItem");
		
		foreach(SettingsItem item in arrItems)
		{
			
			// Re-parenting keeps the world transform, so local position and scale are reset to put
			// the row at the grid origin at unit scale.
			Transform rowTr = (Instantiate(m_SettingsItemPrefab.transform)) as Transform;
			rowTr.gameObject.transform.parent = m_SettingsItemGrid.transform;			
			rowTr.localPosition = new Vector3(0,0,0);
			rowTr.localScale = Vector3.one;

			Tr_Row_Base 	= rowTr.FindChild("row_bg");
			Tr_Text_Button 	= rowTr.FindChild("Text_Button");
			Tr_TitleLabel 	= rowTr.FindChild("Title");
			Tr_ButtonLabel 	= Tr_Text_Button.FindChild("Label");
			
			
			// Row background width is 90% of the panel width, leaving 5% on each side.
			Tr_Row_Base.localScale = new Vector3(m_Settings_BG.transform.localScale.x*.9f, 
												 Tr_Row_Base.localScale.y , 
												 Tr_Row_Base.localScale.z);
			
			
			// The title's x is the panel's inner left edge (45% of its width left of centre),
			// shifted right by half the label's y-scale.
			Tr_TitleLabel.localPosition = new Vector3(-m_Settings_BG.transform.localScale.x*.45f +
													  Tr_TitleLabel.localScale.y*.5f, 
													  Tr_TitleLabel.localPosition.y, 
													  Tr_TitleLabel.localPosition.z);
			
			
			float buttonW = Tr_Text_Button.GetComponentInChildren<UISprite>().transform.localScale.x;
			// The button's x is the inner right edge minus 0.6 of its sprite width; for a panel
			// 800 wide and a 100-wide sprite that is 360 - 60 = 300.
			Tr_Text_Button.localPosition = new Vector3(m_Settings_BG.transform.localScale.x*.45f-(buttonW*.6f),
													   Tr_Text_Button.localPosition.y, 
													   Tr_Text_Button.localPosition.z);
			
			
			Tr_TitleLabel.gameObject.GetComponent<UILabel>().text = item.ItemTitle;
			
			// "Image" rows are toggles whose sprite reflects the stored flag, with the text label
			// hidden; any other type shows ItemText on the button instead.
			if(item.ItemType.Equals("Image"))
			{
				UISprite img = Tr_Text_Button.GetComponentInChildren<UISprite>();
				
				if(item.ItemTitle.ToLower().Equals(MUSIC_TITLE.ToLower()))
				{				
					SetButtonStatus(img, isMusicOn);				
				}
				else if(item.ItemTitle.ToLower().Equals(SOUND_TITLE.ToLower()))
				{				
					SetButtonStatus(img, isSoundFX);				
				}
				else if(item.ItemTitle.ToLower().Equals(NOTIFICATION_TITLE.ToLower()))
				{				
					SetButtonStatus(img, isNotificationOn);
				}
				Tr_ButtonLabel.gameObject.SetActive(false);
			}
			else
			{
				Tr_ButtonLabel.gameObject.GetComponent<UILabel>().text   = item.ItemText;
			}
			
			// The button takes the item title as its name, which is what ButtonTapped matches on;
			// the row itself is named by index.
			rowTr.name = "" + index;
			Tr_Text_Button.name = item.ItemTitle;
			UIEventListener.Get(Tr_Text_Button.gameObject).onClick += ButtonTapped;
			
			index++;
			
		}
		
		
		UIGrid grid = m_SettingsItemGrid.GetComponent<UIGrid>();
		// repositionNow asks the grid to lay out its new children on its next update.
		grid.repositionNow = true;
		float cellHeight = grid.cellHeight;		
		// Offset is half a cell per row after the first, minus half a cell, plus half the header:
		// with 6 rows, cellHeight 100 and fHeader 50, gridY = 250 - 50 + 25 = 225.
		float gridY = (cellHeight*.5f)*(arrItems.Count-1);
		gridY = gridY - (cellHeight*.5f);
		gridY = gridY + (fHeader*.5f);
		
		m_SettingsItemGrid.transform.localPosition = new Vector3(m_SettingsItemGrid.transform.localPosition.x,
			gridY, m_SettingsItemGrid.transform.localPosition.z);
		
		
		
		float w = m_ClosedButton.GetComponentInChildren<UISprite>().transform.localScale.x;
		float h = m_ClosedButton.GetComponentInChildren<UISprite>().transform.localScale.y;
		
		// Close button goes to the panel's top-right corner, inset by 0.7 of its width and 0.6 of
		// its height.
		m_ClosedButton.transform.localPosition = new Vector3(m_Settings_BG.transform.localScale.x*.5f-(w*.7f),
															 m_Settings_BG.transform.localScale.y*.5f-(h*.6f),
															 m_ClosedButton.transform.localPosition.z);
		
		
		
		// Flag goes to the top-left corner, inset by its full width and half its height.
		m_Settings_Flag.transform.localPosition = new Vector3(-m_Settings_BG.transform.localScale.x*.5f+(m_Settings_Flag.transform.localScale.x*1),
															 m_Settings_BG.transform.localScale.y*.5f-(m_Settings_Flag.transform.localScale.y*.5f),
															 m_Settings_Flag.transform.localPosition.z);
	}
	
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			
			// Escape takes the same path as the close button, including its latch; the null
			// argument is not read.
			BackButtonTapped(null);
		} 
	}	
	
	/// <summary>
	/// Plays the tap sound, then dispatches on the tapped object's lower-cased name; names matching
	/// no title do nothing more.
	/// </summary>
	void ButtonTapped (GameObject go)
	{
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		string sender = go.name.ToLower();
		
		if(sender.Equals(MUSIC_TITLE.ToLower()))
		{
			MusicButtonTapped(go);
		}
		else if(sender.Equals(SOUND_TITLE.ToLower()))
		{
			SoundFXButtonTapped(go);
		}
		else if(sender.Equals(NOTIFICATION_TITLE.ToLower()))
		{
			NotificationButtonTapped(go);
		}
		else if(sender.Equals(RESET_TITLE.ToLower()))
		{
			ResetProgressButtonTapped();
		}
		else if(sender.Equals(SUPPORT_TITLE.ToLower()))
		{
			SupportButtonTapped();
		}
		else if(sender.Equals(RESTORE_TITLE.ToLower()))
		{
			RestorePurchasesButtonTapped();
		}
		
	}
	
	void MusicButtonTapped(GameObject go)
	{
		// Flips the stored flag; when it turns on, the looping game background track starts, and
		// when it turns off, the track stops.
		Settings.get().isMusicOn = (Settings.get().isMusicOn) ? false : true;
		
		if(Settings.get().isMusicOn)
		{
			loop_BG_Sound_Manager.PlayAudio(Loop_BG_Sound_Manager.PLAY_LIST.GAME_BG);
		}else
		{
			loop_BG_Sound_Manager.StopAudio();
		}	
		
		UISprite img = go.GetComponentInChildren<UISprite>();
		SetButtonStatus(img, Settings.get().isMusicOn);
		
	}
	
	/// <summary>
	/// Flips only the stored flag and the sprite; no sound is started or stopped here.
	/// </summary>
	void SoundFXButtonTapped(GameObject go)
	{
		Settings.get().isSoundFX = (Settings.get().isSoundFX) ? false : true;
		UISprite img = go.GetComponentInChildren<UISprite>();
		SetButtonStatus(img, Settings.get().isSoundFX);
		
	}
	void NotificationButtonTapped(GameObject go)
	{
		Settings.get().isNotifications = (Settings.get().isNotifications) ? false : true;
		UISprite img = go.GetComponentInChildren<UISprite>();
		SetButtonStatus(img, Settings.get().isNotifications);
	}
	
	void SetButtonStatus(UISprite sprite, bool value)
	{
		if(value)
		{
			sprite.spriteName = "On_button";
		}
		else
		{
			sprite.spriteName = "Off_button";
		}
	}
	
	/// <summary>
	/// On "Yes" it resets progress: level 1, first question, and revealed letters cleared both in
	/// Settings and in LocalStorage. It also sets the streak to 1, turns the plot hint off and
	/// calls Logout on JuneFacebook.
	/// </summary>
	void ResetProgressButtonTapped()
	{
		Etcetera.ShowAlert("Reset", 
						   "Are you sure you want to reset all progress?", 
						   "Yes", 
						   "No", 
						   delegate(string clicked) {
					if (clicked.Contains("Yes")) {						
						soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
						
						Settings.get().currentlevelId = 1;
						Settings.get().currentQuestionIndex = 0;
					 	Settings.get().arrRevealChar = null;
						// Coins are never lowered: a count below DEFAUL_NUMBER_OF_COIN is raised
						// to it, and a higher count is kept.
						Settings.get().numCoinHints = (Settings.get().numCoinHints>Constants.DEFAUL_NUMBER_OF_COIN) ? Settings.get().numCoinHints : Constants.DEFAUL_NUMBER_OF_COIN;
						Settings.get().gameStrike = 1;
						LocalStorage.Instance.DeleteKey(Constants.ARR_REVEAL_CHAR);
						Settings.get().isPlotHintActive = false;
						
						JuneFacebook.Get().Logout();
						
						Etcetera.ShowAlert("Progress Reset", "Your progress has been reset.", "Ok");						
					}
				});
	}
	
	/// <summary>
	/// Opens a mail draft whose body, broken with &lt;br/&gt; tags, carries the UTC time, the
	/// version string and the OS plus device identifier.
	/// </summary>
	void SupportButtonTapped()
	{
		string appVersion = "1.0";
		
		string deviceDesc = SystemInfo.operatingSystem + "( " + SystemInfo.deviceUniqueIdentifier + " )";
		
		string message = string.Format("Hi,<br/><br/>Please enter your feedback here<br/><br/> UTC TIME : {0}<br/>App Version: {1}<br/>Device Info: {2}<br/><br/>Thanks", 
							DateTime.UtcNow.ToString(), appVersion, deviceDesc);
		
		Etcetera.ShowEmailCompose("help@support.example", "Feedback for Movie Wall of Fame", message, true);
	}
	
	/// <summary>
	/// On "Yes" it checks the purchase flags kept in LocalStorage in order: mega pack, unlimited
	/// pack, remove ads. The first one set decides, and only the unlimited pack also sets
	/// isUnlimited; the success alert shows whether or not any flag was found.
	/// </summary>
	void RestorePurchasesButtonTapped()
	{		
		Etcetera.ShowAlert("Restore Purchases", 
						   "Are you sure you want to restore purchases?", 
						   "Yes", 
						   "No", 
						   delegate(string clicked) {
					if (clicked.Contains("Yes")) {	
						
						if(LocalStorage.Instance.GetBool(Constants.IN_APP_MEGA_PACK_ID))
						{
							Settings.get().isRemoveAds = true;
						}
						else if(LocalStorage.Instance.GetBool(Constants.IN_APP_UNLIMITED_PACK_ID))
						{
						 	Settings.get().isUnlimited = true;
							Settings.get().isRemoveAds = true;
						}
						else if(LocalStorage.Instance.GetBool(Constants.IN_APP_REMOVE_ADS_ID))
						{
							Settings.get().isRemoveAds = true;
						}
						Etcetera.ShowAlert("", "Restore Purchases Successful", "OK");						
					}
				});
	}
	
	/// <summary>
	/// Hides the progress dialog and logs the result. Flags change only on success: remove-ads sets
	/// isRemoveAds, and the unlimited pack sets both isRemoveAds and isUnlimited.
	/// </summary>
	void ItemCallback(string str, PurchaseStatus purchaseStatus)
	{
		Etcetera.HideProgressDialog();
		print (" ItemCallback ");
		print(str);
		print(" purchaseStatus > " + purchaseStatus );
		
		if(PurchaseStatus.Success == purchaseStatus && str.Equals(Constants.IN_APP_REMOVE_ADS_ID))
		{
			Settings.get().isRemoveAds = true;
		}
		else if(PurchaseStatus.Success == purchaseStatus && str.Equals(Constants.IN_APP_UNLIMITED_PACK_ID))
		{
			Settings.get().isRemoveAds = true;
			Settings.get().isUnlimited = true;
		}
		
	}
	
	/// <summary>
	/// Hides the progress dialog and shows one alert for success and another for any other status.
	/// </summary>
	void RestoreCallback(PurchaseStatus purchaseStatus)
	{
		print (" RestoreCallback ");
		Etcetera.HideProgressDialog();
		if(purchaseStatus == PurchaseStatus.Success)
		{
			Etcetera.ShowAlert("","In App restore successful","Ok");
		}else
		{
			Etcetera.ShowAlert("Alert","Try agin after some time","OK");
		}
	}
	
	
	
	/// <summary>
	/// The latch lets only the first back action load the main menu.
	/// </summary>
	void BackButtonTapped (GameObject go)
	{
		if(!isTouchEnabled){return;}
		isTouchEnabled = false;
		
		soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		Application. LoadLevel("WOF_MainMenuScene");
	}
	
	
}
