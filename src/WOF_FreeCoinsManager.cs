/*
 * Builds the list of free-coin offers from a serialized resource, lays it out inside a background
 * panel, and pays coins when an offer succeeds. Start loads each offer's enabled flag from local
 * storage into arrIsActive before InitStoreList reads those flags, so that order matters. A tap on
 * a row is routed by the item ID in the row's name to a video, share or login handler. A
 * successful callback then calls CoinAnimationWithCoinNumber, which spawns one coin sprite per
 * coin and credits each coin when its tween ends. iCoinsInFlight counts coins that are spawned but
 * not yet credited, and OnDestroy pays them if the scene closes first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using Prime31;

public class WOF_FreeCoinsManager : MonoBehaviour
{
    /// <summary>
    /// Parent of the offer rows; coins are placed under this object's parent, and its localPosition
    /// is added to the tapped row's position to give each coin its starting point.
    /// </summary>
    public GameObject m_FreeCoinsItemGrid;
	public GameObject m_FreeCoinItemPrefab;
    public GameObject m_Coin_Prefab;
    public GameObject m_SoundManager;

    public GameObject m_ClosedButton;
    public GameObject m_FreeCoins_BG;
    public GameObject m_FreeCoins_Flag;
    
    public GameObject m_CoinContainer;

    public UILabel m_CoinNumber;

    /// <summary>
    /// Scratch references that are reassigned for each row in InitStoreList; once the loop ends
    /// they point only at the last row's children.
    /// </summary>
    private Transform Tr_Row_Base;
    private Transform Tr_Icon;
	private Transform Tr_TitleLabel;
    private Transform Tr_SubTitleLabel;
	private Transform Tr_QuantityLabel;
    private Transform Tr_Coin;
    private Transform Tr_Claimed;

    private SoundManager soundManager;

    private List<FreeCoinsItem> arrItems = new List<FreeCoinsItem>();

	/// <summary>
	/// Height reserved above the list, added at half its value when InitStoreList centres the grid
	/// vertically.
	/// </summary>
	private float fHeader = 80;
    
    /// <summary>
    /// Set by ButtonTapped to the children of the tapped row, so UpdateClaimedStatus swaps the
    /// widgets of whichever row was tapped last.
    /// </summary>
    private GameObject go_SelectedQuantityLabel;
    private GameObject go_SelectedCoin;
    private GameObject go_SelectedClaimedLbl;
    /// <summary>
    /// Keyed by offer ID; false means the offer is claimed or switched off. Indexing an ID that
    /// Start did not add throws KeyNotFoundException.
    /// </summary>
    private Dictionary< int , bool > arrIsActive = new Dictionary<int,bool>();
   
    /// <summary>
    /// Position of the tapped row's coin icon in the grid's space, used as the start point of every
    /// spawned coin.
    /// </summary>
    private Vector3 v3_SelectedButtonPos = Vector3.one;
    
    /// <summary>
    /// Default payouts, replaced by the parsed Quantity of each active row in InitStoreList.
    /// </summary>
    private int iWatchVideoEarnCoins = 30;
	private int iShareFBEarnCoins = 20;
	private int iShareTWEarnCoins = 20;
    
    /// <summary>
    /// These IDs must match FreeCoinsItemID in the resource data, because ButtonTapped reads the
    /// same number back from the row name.
    /// </summary>
    private static int WATCH_VIDEO_ID       = 1;
	private static int SHARE_ON_FB_ID       = 2;
    private static int SHARE_ON_TW_ID       = 3; 
    private static int LOGIN_TO_FB_ID       = 4;
    private static int CHALLENGE_ID         = 5;
    /// <summary>
    /// Async callbacks read this field when they fire, not when the tap happened, so it decides
    /// which payout they pay.
    /// </summary>
    private int selectedItemID              = WATCH_VIDEO_ID;
    private bool isTouchEnabled;
    /// <summary>
    /// Coins spawned by CoinAnimationWithCoinNumber but not yet added to the saved total;
    /// showCoinAni lowers it by one per coin.
    /// </summary>
    private int iCoinsInFlight;

    private void Start()
    {
        UIEventListener.Get(m_ClosedButton).onClick += this.BackButtonTapped;
        soundManager = m_SoundManager.GetComponent<SoundManager>();
        
       
        // These keys must exist before InitStoreList indexes them. Dictionary.Add throws on a
        // duplicate key, so these lines can run only once per instance.
        arrIsActive.Add( WATCH_VIDEO_ID ,  LocalStorage.Instance.GetBool(Constants.IS_ENABLE_WATCH_VIDEO));
        arrIsActive.Add( SHARE_ON_FB_ID ,  LocalStorage.Instance.GetBool(Constants.IS_ENABLE_SHARE_ON_FB));
        arrIsActive.Add( SHARE_ON_TW_ID ,  LocalStorage.Instance.GetBool(Constants.IS_ENABLE_SHARE_ON_TW));
        arrIsActive.Add( LOGIN_TO_FB_ID ,  LocalStorage.Instance.GetBool(Constants.IS_ENABLE_LOGIN_TO_FB));
        arrIsActive.Add( CHALLENGE_ID ,    LocalStorage.Instance.GetBool(Constants.IS_ENABLE_CHALLENGE));
        
        // Shows the saved coin total straight away; showCoinAni refreshes the label as each coin
        // lands.
        m_CoinNumber.text = string.Empty + Settings.get().numCoinHints;
 
        InitStoreList();
        // Touch is enabled only after the list is built; BackButtonTapped clears this flag to stop
        // a second scene load.
        isTouchEnabled = true;
    }
        
    public void InitStoreList()
    {
        int i = 0;
        // Replaces the whole offer list on each call, and one row is created per entry.
        arrItems = Util.DeSerializeFromResource< List<FreeCoinsItem> >("FreeCoinsItem");
        
        foreach( FreeCoinsItem item in arrItems )
        {
            Transform go_Item = (Transform)GameObject.Instantiate(m_FreeCoinItemPrefab.transform);
			go_Item.transform.parent = m_FreeCoinsItemGrid.transform;
            // Reset after reparenting so the instance takes no leftover offset or scale, and the
            // grid can place it.
            go_Item.localPosition = new Vector3( 0 , 0 , 0 );
            go_Item.localScale = Vector3.one;
            
            Tr_Row_Base = go_Item.FindChild("row_bg");
			Tr_TitleLabel = go_Item.FindChild("Title");
            Tr_SubTitleLabel = go_Item.FindChild("SubTitle");
			Tr_QuantityLabel = go_Item.FindChild("Quantity");
            Tr_Icon = go_Item.FindChild("Icon");
            Tr_Coin = go_Item.FindChild("Coin");
            Tr_Claimed = go_Item.FindChild("Claimed");
            
            // Row background spans 90% of the panel width; the panel's localScale stands for its
            // size in pixels.
            Tr_Row_Base.localScale = new Vector3( m_FreeCoins_BG.transform.localScale.x*0.9f , Tr_Row_Base.localScale.y , Tr_Row_Base.localScale.z );

            // Text starts 5% of the panel width in from its left edge (half-width 0.5 minus 0.05),
            // then 1.25 icon widths further right to clear the icon. Example: a panel 600 wide and
            // an icon 60 wide give -270 + 75 = -195.
            Tr_TitleLabel.localPosition = new Vector3( -m_FreeCoins_BG.transform.localScale.x*0.45f + Tr_Icon.localScale.x*1.25f , Tr_TitleLabel.localPosition.y , Tr_TitleLabel.localPosition.z );
            Tr_SubTitleLabel.localPosition = new Vector3( -m_FreeCoins_BG.transform.localScale.x*0.45f + Tr_Icon.localScale.x*1.25f, Tr_SubTitleLabel.localPosition.y , Tr_SubTitleLabel.localPosition.z );
            Tr_TitleLabel.gameObject.GetComponent<UILabel>().text = item.Title;
            Tr_SubTitleLabel.gameObject.GetComponent<UILabel>().text = item.SubTitle;

            Tr_QuantityLabel.gameObject.GetComponent<UILabel>().text = item.Quantity;
            Tr_Icon.gameObject.GetComponent<UISprite>().spriteName = item.IconImageName;            
            
            // A row that is not active shows Claimed in place of the amount and gets no click
            // listener, so taps on it do nothing.
            if( arrIsActive[item.FreeCoinsItemID] == false )
            {
                Tr_QuantityLabel.gameObject.SetActive(false);
                Tr_Coin.gameObject.SetActive(false);
                Tr_Claimed.gameObject.SetActive(true);
            }
            else
            {
                
                // Only active rows get the click listener, and each paying offer also records its
                // amount.
                if( item.FreeCoinsItemID == WATCH_VIDEO_ID  )
                {
                    // int.Parse throws FormatException if Quantity is not a plain integer.
                    iWatchVideoEarnCoins = int.Parse( item.Quantity );
                    UIEventListener.Get( go_Item.gameObject ).onClick += this.ButtonTapped;
                    // When no rewarded video is ready, the icon is greyed out but the row still
                    // takes taps.
                    if( !JuneAdColony.IsV4VCAvailable() )
                    {
                        Tr_Icon.gameObject.GetComponent<UISprite>().spriteName = "play_button_inactive";
                    }
                }
                else if( item.FreeCoinsItemID == SHARE_ON_FB_ID  )
                {
                    iShareFBEarnCoins = int.Parse( item.Quantity );
                    UIEventListener.Get( go_Item.gameObject ).onClick += this.ButtonTapped;
                }
                else if( item.FreeCoinsItemID == SHARE_ON_TW_ID  )
                {
                    iShareTWEarnCoins = int.Parse( item.Quantity );
                    UIEventListener.Get( go_Item.gameObject ).onClick += this.ButtonTapped;
                }
                else if( item.FreeCoinsItemID == LOGIN_TO_FB_ID  )
                {
                    UIEventListener.Get( go_Item.gameObject ).onClick += this.ButtonTapped;
                }
                else if( item.FreeCoinsItemID == CHALLENGE_ID  )
                {
                    UIEventListener.Get( go_Item.gameObject ).onClick += this.ButtonTapped;
                }
            }
			// The name has the form "index_ID", for example "2_3"; ButtonTapped splits on '_' and
			// parses the second part as the offer ID.
			go_Item.name = string.Empty + i +"_"+ item.FreeCoinsItemID;
			i++;
        }

		UIGrid grid = m_FreeCoinsItemGrid.GetComponent<UIGrid>();
		// Asks the grid to lay its children out again with the new rows.
		grid.repositionNow = true;
		
		float iCellHeight = grid.cellHeight;
		// Centres the list, then shifts it by half a cell and half the header. Example: 5 rows,
		// cell height 100 and a header of 80 give 50*4 = 200, minus 50 = 150, plus 40 = 190.
		float fPosition = (iCellHeight*0.5f) * (arrItems.Count-1);
		
		fPosition -= iCellHeight*0.5f;
		fPosition += fHeader*0.5f;
		
		m_FreeCoinsItemGrid.transform.localPosition = new Vector3( m_FreeCoinsItemGrid.transform.localPosition.x ,
		                                                          fPosition ,
		                                                          m_FreeCoinsItemGrid.transform.localPosition.z );

        // Close button size is read from its child sprite's scale, which NGUI uses as pixel size.
        float iWidth = m_ClosedButton.GetComponentInChildren<UISprite>().transform.localScale.x;
        float iHeight = m_ClosedButton.GetComponentInChildren<UISprite>().transform.localScale.y;

        // Puts the close button in the panel's top-right corner, inset by 0.7 of its width and 0.6
        // of its height.
        m_ClosedButton.transform.localPosition = new Vector3( m_FreeCoins_BG.transform.localScale.x*0.5f - iWidth*0.7f ,
		                                                          m_FreeCoins_BG.transform.localScale.y*0.5f - iHeight*0.6f ,
		                                                          m_ClosedButton.transform.localPosition.z );

        // Puts the flag one flag-width in from the panel's left edge, with its top edge flush with
        // the panel's top.
        m_FreeCoins_Flag.transform.localPosition = new Vector3( -m_FreeCoins_BG.transform.localScale.x*0.5f + m_FreeCoins_Flag.transform.localScale.x*1.0f ,
		                                                          m_FreeCoins_BG.transform.localScale.y*0.5f - m_FreeCoins_Flag.transform.localScale.y*0.5f  ,
		                                                          m_FreeCoins_Flag.transform.localPosition.z );
    }
    
    /// <summary>
    /// Waits four seconds, then runs the same payout as an immediate success.
    /// </summary>
    private IEnumerator  playCoinAnimation() 
    {
         yield return new WaitForSeconds( 4.0f );
         CoinAnimationWithCoinNumber();
     }


     private void CoinAnimationWithCoinNumber()
     {
        // The payout is picked by selectedItemID; login and challenge fall through to 0, so no
        // coins spawn for them.
        int iCoinNumbers = 0;
        if( selectedItemID ==  WATCH_VIDEO_ID )
        {
            iCoinNumbers = iWatchVideoEarnCoins;
        }
        else if( selectedItemID ==  SHARE_ON_FB_ID )
        {
            iCoinNumbers = iShareFBEarnCoins;
        }
        else if( selectedItemID ==  SHARE_ON_TW_ID )
        {
            iCoinNumbers = iShareTWEarnCoins;
        }
        // Counted before any coin exists, so leaving the scene during the animation still pays the
        // full amount through OnDestroy.
        iCoinsInFlight += iCoinNumbers;
        // A share offer is closed at once, so a tap while its coins still fly can't pay it again.
        if( selectedItemID ==  SHARE_ON_FB_ID ||  selectedItemID ==  SHARE_ON_TW_ID )
        {
            arrIsActive[selectedItemID] = false;
        }

        float delay = 0.0f;
        float fW = 51;
        float fH = 50;
        
        for (int k = 0 ; k < iCoinNumbers ; k++) 
        {
            // Coins leave 0.07 seconds apart; with 30 coins the last starts at 2.03 seconds. After
            // the loop, delay holds the last coin's start, or 0 when no coin was spawned.
            delay = 0.07f*k;
            Transform coin_item = (Transform)GameObject.Instantiate(m_Coin_Prefab.transform);
            // Parented outside the grid so the grid's repositioning leaves coins alone; the grid's
            // offset is added to turn the row position into the parent's space.
            coin_item.transform.parent = m_FreeCoinsItemGrid.transform.parent;
            
            coin_item.localPosition = new Vector3( m_FreeCoinsItemGrid.transform.localPosition.x + v3_SelectedButtonPos.x ,
                                                                      m_FreeCoinsItemGrid.transform.localPosition.y + v3_SelectedButtonPos.y,
                                                                      v3_SelectedButtonPos.z );
            // Matches the from value of the scale tween in showCoinAni, so the shrink starts
            // without a jump.
            coin_item.localScale = new Vector3( fW , fH , 0 );
            StartCoroutine( showCoinAni(coin_item.gameObject,delay) );
        }

        // Runs after the last coin has started, so the row switches to Claimed only once all coins
        // are on their way.
        StartCoroutine( UpdateClaimedStatus(delay) );
     }

     /// <summary>
     /// Timeline per coin after its delay: it flies for 0.5 seconds, starts shrinking at 0.35
     /// seconds, starts fading at 0.55 seconds, and is destroyed and credited at 0.75 seconds.
     /// </summary>
     private IEnumerator showCoinAni( GameObject go , float delay )
     {
            yield return new WaitForSeconds( delay );
            
            soundManager.PlayAudio(SoundManager.PLAY_LIST.COIN_ANIMATION );

            TweenPosition tp = go.GetComponent<TweenPosition>();

            tp.delay = 0.0f;
            tp.duration = 0.5f;
            tp.from = new Vector3( go.transform.localPosition.x , go.transform.localPosition.y , go.transform.localPosition.z );
            // Target is 65 units right of the coin container's position, beside the coin counter.
            tp.to = new Vector3( m_CoinContainer.transform.localPosition.x + 65 ,  m_CoinContainer.transform.localPosition.y, go.transform.localPosition.z );
            tp.Reset();
            tp.Play(true); 

            yield return new WaitForSeconds( 0.35f );
            TweenScale scale = go.GetComponent<TweenScale>();
            scale.delay = 0.0f;
            scale.duration = 0.3f;
            scale.from = new Vector3( 51 , 50 , 1 );
            scale.to = new Vector3( 0 , 0 , 1 );
            scale.Reset();
            scale.Play(true);
              
            TweenAlpha alpha = go.GetComponent<TweenAlpha>();
            alpha.delay = 0.2f;
            alpha.duration = 0.3f;
            alpha.from = 1;
            alpha.to = 0;
            alpha.Reset();
            alpha.Play(true); 

            yield return new WaitForSeconds( 0.4f );
            GameObject.Destroy(go);
            
            // Each landed coin adds one to the saved total and is removed from the in-flight
            // count, so OnDestroy does not pay it a second time.
            Settings.get().numCoinHints++;
            iCoinsInFlight--;
            m_CoinNumber.text = string.Empty + Settings.get().numCoinHints;
     }



     /// <summary>
     /// Only share offers are marked Claimed on screen; the video offer stays open for another
     /// view.
     /// </summary>
     private IEnumerator UpdateClaimedStatus( float delay ){
            yield return new WaitForSeconds( delay );
            if( selectedItemID ==  SHARE_ON_FB_ID ||  selectedItemID ==  SHARE_ON_TW_ID )
            {
                go_SelectedQuantityLabel.SetActive(false);
                go_SelectedCoin.SetActive(false);
                go_SelectedClaimedLbl.SetActive(true);
                // Remove then Add leaves the flag false for this offer, the same value
                // CoinAnimationWithCoinNumber already set.
                arrIsActive.Remove(selectedItemID);
                arrIsActive.Add( selectedItemID , false );
                
            }
     }

    // Coins still flying when the screen closes are credited here, since their coroutines stop
    // with it.
    private void OnDestroy()
    {
        Settings.get().numCoinHints += iCoinsInFlight;
    }

    private void Update()
    {
        // Escape is also the hardware back key on Android, so it behaves like the close button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BackButtonTapped(null);
        }
        
    }

    /// <summary>
    /// Handles taps on every active row: it stores the row's coin position and widgets for the
    /// payout code, then calls the handler for the offer.
    /// </summary>
    private void ButtonTapped(GameObject go)
    {
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);

		string name = go.name.ToLower();
        string[] arrStr = name.Split('_');
        // Index 1 is the offer ID from the name built in InitStoreList; parsing throws if a row
        // name lacks the "_ID" part.
        int itemID = int.Parse( arrStr[1] );

        // Sums the coin child's local position and the row's local position to give the coin
        // icon's place in the grid's space.
        v3_SelectedButtonPos = new Vector3( go.transform.FindChild("Coin").localPosition.x + go.transform.localPosition.x , go.transform.FindChild("Coin").localPosition.y + go.transform.localPosition.y , go.transform.FindChild("Coin").localPosition.z );
        go_SelectedQuantityLabel = go.transform.FindChild("Quantity").gameObject;
        go_SelectedCoin = go.transform.FindChild("Coin").gameObject;
        go_SelectedClaimedLbl = go.transform.FindChild("Claimed").gameObject;
        

        if( itemID == WATCH_VIDEO_ID )
        {
            selectedItemID = WATCH_VIDEO_ID;
            WatchVideoButtonTapped();
        }
        else if( itemID == SHARE_ON_FB_ID )
        {
            selectedItemID = SHARE_ON_FB_ID;
            ShareOnFBButtonTapped();
        }
        else if( itemID == SHARE_ON_TW_ID )
        {
            selectedItemID = SHARE_ON_TW_ID;
            ShareOnTWButtonTapped();
        }
        else if( itemID == LOGIN_TO_FB_ID )
        {
            selectedItemID = LOGIN_TO_FB_ID;
            LoginToFBButtonTapped();
        }
        else if( itemID == CHALLENGE_ID )
        {
            selectedItemID = CHALLENGE_ID;
            ChallengeButtonTapped();
        }
    }

    private void WatchVideoButtonTapped()
    {
        // Only device reachability is checked; a reachable network does not mean an ad will play.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Etcetera.ShowAlert("No Internet!",
                           "You require internet to play Video. Please check your internet and try again.",
                           "Ok");
        }
        else
        {
            
            // Only a successful view spawns coins, and no flag is cleared, so the row stays open
            // for later views.
            JuneAdColony.getInstance().PlayV4VCAd(false,false,isSuccess => {
                
                if( isSuccess ){

                    CoinAnimationWithCoinNumber();
                }
            });
        }
    }

    private void ShareOnFBButtonTapped()
    {
        // Blocks a second share once CoinAnimationWithCoinNumber has marked this offer false.
        if( !arrIsActive[selectedItemID] )
        { 
            return;
        }
        
        // Without a valid session, login takes two steps, read permissions first and then publish
        // permissions; the share dialog opens only if both succeed.
        if( !JuneFacebook.Get().IsSessionValid() )
        {
            string [] readPermissions = { "read_stream", "photo_upload", "user_photos" };
            string [] writePermissions = { "publish_actions","publish_stream","read_stream", "photo_upload", "user_photos"};
            
            Etcetera.ShowProgressDialog(string.Empty,"Login...");
			JuneFacebook.Get().LoginWithReadPermissions( readPermissions , _isLoginSuccess => {
						
                Etcetera.HideProgressDialog();
                
                if ( _isLoginSuccess )
                {
                   Etcetera.ShowProgressDialog(string.Empty,"Login...");
                   
                   JuneFacebook.Get().ReauthorizeWithPublishPermissions( writePermissions , FacebookSessionDefaultAudience.OnlyMe, _isWritePermissions => {

                        Etcetera.HideProgressDialog();
                        
                        if ( _isWritePermissions )
                        {
                           // CallBackHandler pays the coins and turns off the stored flag when the
                           // share succeeds.
                           JuneFacebook.Get().ShowShareDialog( CallBackHandler );
                        }
                        else
                        {
                            Etcetera.ShowAlert(string.Empty,
                                           "Facebook Login Failed, Please try after sometime.",
                                           "Ok");
                        }
                    });
                }
                else
                {
                    Etcetera.ShowAlert(string.Empty,
                                       "Facebook Login Failed, Please try after sometime.",
                                       "Ok");
                }
			});   
        }
        else
        {
            JuneFacebook.Get().ShowShareDialog( CallBackHandler );
        }
    }
	
    private void ShareOnTWButtonTapped()
    {
        if( !arrIsActive[selectedItemID] )
        { 
            return;
        }
        
        // When logged out, the user logs in first and the tweet posts in the login callback; a
        // logged-in user tweets at once.
        if( !JuneTwitter.Get().IsLoggedIn() )
        {
            Etcetera.ShowProgressDialog(string.Empty,"Login...");
			JuneTwitter.Get().ShowLoginDialog( _isLoginSuccess => {
						
                Etcetera.HideProgressDialog();
                
                if ( _isLoginSuccess )
                {
                   Etcetera.ShowProgressDialog(string.Empty,"Tweeting...");
                   JuneTwitter.Get().PostStatusUpdate("I am having a great time playing Movie Wall of Fame . http://moviegame.example/app Highly Recommended.. #guessthemovie" , isTweetSuccess => {
                        
                        Etcetera.HideProgressDialog();
                        
                        if ( isTweetSuccess )
                        {
                            Etcetera.ShowAlert(string.Empty,
                                           "Tweet on twitter successfully",
                                           "Ok");
                            CoinAnimationWithCoinNumber();
                            // Stored so the next Start loads this offer as false and shows it as
                            // Claimed.
                            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_SHARE_ON_TW,false);
                        }
                        else
                        {
                            Etcetera.ShowAlert(string.Empty,
                                           "Tweet on twitter failed.",
                                           "Ok");
                        }
                    });
                }
                else
                {
                    Etcetera.ShowAlert(string.Empty,
                                       "Twitter Login Failed, Please try after sometime.",
                                       "Ok");
                }
			});   
        }
        else
        {
            Etcetera.ShowProgressDialog(string.Empty,"Tweeting...");
			JuneTwitter.Get().PostStatusUpdate("I am having a great time playing Movie Wall of Fame. http://moviegame.example/app Highly Recommended.. #guessthemovie" , isTweetSuccess => {
                
                Etcetera.HideProgressDialog();
                
                if ( isTweetSuccess )
                {
                    Etcetera.ShowAlert(string.Empty,
                                           "Tweet on twitter successfully.",
                                           "Ok");
                    CoinAnimationWithCoinNumber();
                    LocalStorage.Instance.SetBool(Constants.IS_ENABLE_SHARE_ON_TW,false);
                }
                else
                {
                    Etcetera.ShowAlert(string.Empty,
                                           "Tweet on twitter failed.",
                                           "Ok");
                }
            });
        }
    }

    /// <summary>
    /// Grants no coins. When a session is already valid, the method does nothing.
    /// </summary>
    private void LoginToFBButtonTapped()
    {
        if( !JuneFacebook.Get().IsSessionValid() )
        {
            string [] readPermissions = { "read_stream", "photo_upload", "user_photos" };
            string [] writePermissions = { "publish_actions","publish_stream","read_stream", "photo_upload", "user_photos"};
            
            Etcetera.ShowProgressDialog(string.Empty,"Login...");
			JuneFacebook.Get().LoginWithReadPermissions( readPermissions , _isLoginSuccess => {
						
                Etcetera.HideProgressDialog();
                
                if ( _isLoginSuccess )
                {
                   Etcetera.ShowProgressDialog(string.Empty,"Login...");
                   
                   JuneFacebook.Get().ReauthorizeWithPublishPermissions( writePermissions , FacebookSessionDefaultAudience.OnlyMe, _isWritePermissions => {

                        Etcetera.HideProgressDialog();
                        
                        if ( _isWritePermissions )
                        {
                            Etcetera.ShowAlert(string.Empty,
                                           "Facebook login Susseccfully.",
                                           "Ok");
                        }
                        else
                        {
                            Etcetera.ShowAlert(string.Empty,
                                           "Facebook Login Failed, Please try after sometime.",
                                           "Ok");
                        }
                    });
                }
                else
                {
                    Etcetera.ShowAlert(string.Empty,
                                       "FaceboFacebook Login Failed, Please try after sometime.",
                                       "Ok");
                }
			});   
        }
    }
    
    private void ChallengeButtonTapped()
    {
    }

    /// <summary>
    /// Share-dialog callback. Success pays the share payout chosen by selectedItemID and saves the
    /// offer as claimed.
    /// </summary>
    private void CallBackHandler(bool isSuccess)
    {
        Etcetera.HideProgressDialog();
        if( !isSuccess )
        { 
            Util.Log("Share on facebook failed"); 
        }
        else
        { 
            Util.Log("Share on facebook successfully");
            CoinAnimationWithCoinNumber();

            // Persisting false means the next Start builds this row as Claimed with no listener.
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_SHARE_ON_FB,false);
            
        }
    }

    private void BackButtonTapped(GameObject go)
    {
		// The back button and the Escape key can both reach this method; the flag allows only one
		// scene load.
		if (!isTouchEnabled)
		{
			return;
		}
		isTouchEnabled = false;
        soundManager.PlayAudio(SoundManager.PLAY_LIST.BUTTON_TAP);
		// Loading the menu destroys this object, which runs OnDestroy and credits any coins still
		// in flight.
		Application.LoadLevel("WOF_MainMenuScene");
    }
}
