/*
 * Keeps player preferences and progress in LocalStorage behind one shared Settings object reached
 * through get(). Most properties hold no value of their own: each get and set reads or writes
 * LocalStorage at once under a key from Constants, so changes persist immediately. The first get()
 * runs initSettings, which seeds missing keys with defaults, resets a popup counter and turns two
 * confirmation alerts back on. Only the four public fields at the top live in memory alone and
 * start fresh each run.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Settings
{
    /// <summary>
    /// Created on the first get(), so the setup in initSettings happens once per run.
    /// </summary>
    public static Settings sharedObject = null;

    /// <summary>
    /// This field and the three after it are not saved; they start at their declared values each
    /// run (true, null, false, 0).
    /// </summary>
    public bool isHeroMoveLeftToRight = true;
    public char[] arrRevealChar;
    public bool IsTappedOnInstallButton;
    public float fTappedOnInstallButtonTimer;

	public bool isMusicOn
	{
		get { return LocalStorage.Instance.GetBool (Constants.IS_MUSIC); }
		set { LocalStorage.Instance.SetBool (Constants.IS_MUSIC, value); }
	}

	public bool isSoundFX
	{
		get {return LocalStorage.Instance.GetBool (Constants.IS_SOUND_FX);}
		set {LocalStorage.Instance.SetBool (Constants.IS_SOUND_FX, value);}
	}

	public bool isNotifications
	{
		get {return LocalStorage.Instance.GetBool (Constants.IS_NOTIFICATUONS);}
		set {LocalStorage.Instance.SetBool (Constants.IS_NOTIFICATUONS, value);}
	}

	public int numCoinHints
	{
		get {return LocalStorage.Instance.GetInt (Constants.NUM_COIN_HINTS);}
		set {LocalStorage.Instance.SetInt (Constants.NUM_COIN_HINTS, value);}
	}

	public int currentQuestionIndex
	{
		get {return LocalStorage.Instance.GetInt (Constants.CURRENT_QUESTION_INDEX);}
		set {LocalStorage.Instance.SetInt (Constants.CURRENT_QUESTION_INDEX, value);}
	}

    /// <summary>
    /// Unlike the other getters, a missing key is first written as 1 and then read back, so the
    /// first read also stores the default.
    /// </summary>
    public int currentlevelId
    {
        get
        {
            if (LocalStorage.Instance.HasKey(Constants.CURRENT_LEVEL_ID))
            {
                return LocalStorage.Instance.GetInt(Constants.CURRENT_LEVEL_ID);
            }
            else
            {
                LocalStorage.Instance.SetInt(Constants.CURRENT_LEVEL_ID, 1);
                return LocalStorage.Instance.GetInt(Constants.CURRENT_LEVEL_ID);
            }
        }
            set { LocalStorage.Instance.SetInt(Constants.CURRENT_LEVEL_ID, value); }
    }

    public bool isShowAd
    {
        get { return LocalStorage.Instance.GetBool(Constants.SHOW_AD); }
        set { LocalStorage.Instance.SetBool(Constants.SHOW_AD, value); }
    }

    public bool isRemoveAds
    {
        get { return LocalStorage.Instance.GetBool(Constants.REMOVE_ADS); }
        set { LocalStorage.Instance.SetBool(Constants.REMOVE_ADS, value); }
    }

    public bool isUnlimited
    {
        get { return LocalStorage.Instance.GetBool(Constants.UNLIMITED_PACK); }
        set { LocalStorage.Instance.SetBool(Constants.UNLIMITED_PACK, value); }
    }

    public bool isPurchasedPlotHint
    {
        get { return LocalStorage.Instance.GetBool(Constants.PURCHASED_PLOT_HINT_FOR_ANS); }
        set { LocalStorage.Instance.SetBool(Constants.PURCHASED_PLOT_HINT_FOR_ANS, value); }
    }

    public bool isPurchasedRemoveHint
    {
        get { return LocalStorage.Instance.GetBool(Constants.PURCHASED_REMOVE_HINT_FOR_ANS); }
        set { LocalStorage.Instance.SetBool(Constants.PURCHASED_REMOVE_HINT_FOR_ANS, value); }
    }

    public int gameStrike
    {
        get {
            // A missing key gives 1 without writing anything, so the key stays absent until the
            // setter runs.
            if (LocalStorage.Instance.HasKey(Constants.GAME_STRIKE)
               )
            {
                return LocalStorage.Instance.GetInt(Constants.GAME_STRIKE);
            }

            return 1;// default box in the first level.. so 0+1;
        }
        set { LocalStorage.Instance.SetInt(Constants.GAME_STRIKE, value); }
    }

    public int iDfpShowAdCount
    {
        get
        {
            // Same as gameStrike: 1 when absent, and nothing is stored.
            if (LocalStorage.Instance.HasKey(Constants.DFP_SHOW_AD_COUNT)
               )
            {
                return LocalStorage.Instance.GetInt(Constants.DFP_SHOW_AD_COUNT);
            }

            return 1;
        }
        set { LocalStorage.Instance.SetInt(Constants.DFP_SHOW_AD_COUNT, value); }
    }

    public int RemoveAdsPopupCount
    {
        get { return LocalStorage.Instance.GetInt(Constants.REMOVE_ADS_POPUP_COUNT); }
        set { LocalStorage.Instance.SetInt(Constants.REMOVE_ADS_POPUP_COUNT, value); }
    }

    public bool isPlotHintActive
    {
        get { return LocalStorage.Instance.GetBool(Constants.IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION); }
        set { LocalStorage.Instance.SetBool(Constants.IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION, value); }
    }

    /// <summary>
    /// Stored under a literal key instead of a Constants entry, so any code reading this value must
    /// use the same string.
    /// </summary>
    public bool isGetMoviePlayerCancelOnInput
    {
        get { return LocalStorage.Instance.GetBool("GetMoviePlayerCancelOnInput"); }
        set { LocalStorage.Instance.SetBool("GetMoviePlayerCancelOnInput", value); }
    }

    public static Settings get()
	{
        if (sharedObject == null)
        {
            sharedObject = new Settings();
            sharedObject.initSettings();
            
        }
        return sharedObject;
	}

    /// <summary>
    /// retrieveSettings runs first. The two confirmation-alert flags are then set to true on every
    /// first get(), whatever an earlier run stored.
    /// </summary>
    private void initSettings()
    {
        retrieveSettings();
        LocalStorage.Instance.SetBool(Constants.SHOW_PLOT_HINT_CONFIRMATION_ALERT, true);
        LocalStorage.Instance.SetBool(Constants.SHOW_REVEAL_HINT_CONFIRMATION_ALERT, true);
    }

    private void retrieveSettings()
    {
        // Each line writes back through its property: a stored value is written again unchanged,
        // and a missing one gets the default. For example, on first install IS_MUSIC is absent, so
        // isMusicOn is stored as true. If the player later turns music off, the next run reads
        // false and writes false.
        isMusicOn = LocalStorage.Instance.HasKey(Constants.IS_MUSIC) ? LocalStorage.Instance.GetBool(Constants.IS_MUSIC) : true;
        isSoundFX = LocalStorage.Instance.HasKey(Constants.IS_SOUND_FX) ? LocalStorage.Instance.GetBool(Constants.IS_SOUND_FX) : true;
        isNotifications = LocalStorage.Instance.HasKey(Constants.IS_NOTIFICATUONS) ? LocalStorage.Instance.GetBool(Constants.IS_NOTIFICATUONS) : true;
        isShowAd = LocalStorage.Instance.HasKey(Constants.SHOW_AD) ? LocalStorage.Instance.GetBool(Constants.SHOW_AD) : false;
        isPurchasedPlotHint = LocalStorage.Instance.HasKey(Constants.PURCHASED_PLOT_HINT_FOR_ANS) ? LocalStorage.Instance.GetBool(Constants.PURCHASED_PLOT_HINT_FOR_ANS) : false;
        isPurchasedRemoveHint = LocalStorage.Instance.HasKey(Constants.PURCHASED_REMOVE_HINT_FOR_ANS) ? LocalStorage.Instance.GetBool(Constants.PURCHASED_REMOVE_HINT_FOR_ANS) : false;

        // These five flags are written only when absent, so values stored earlier are left as they
        // are.
        if (!LocalStorage.Instance.HasKey(Constants.IS_ENABLE_WATCH_VIDEO))
        {
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_WATCH_VIDEO, true);
        }

        if (!LocalStorage.Instance.HasKey(Constants.IS_ENABLE_SHARE_ON_FB))
        {
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_SHARE_ON_FB, true);
        }

        if (!LocalStorage.Instance.HasKey(Constants.IS_ENABLE_SHARE_ON_TW))
        {
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_SHARE_ON_TW, true);
        }
        if (!LocalStorage.Instance.HasKey(Constants.IS_ENABLE_LOGIN_TO_FB))
        {
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_LOGIN_TO_FB, true);
        }

        if (!LocalStorage.Instance.HasKey(Constants.IS_ENABLE_CHALLENGE))
        {
            LocalStorage.Instance.SetBool(Constants.IS_ENABLE_CHALLENGE, true);
        }

        isRemoveAds = LocalStorage.Instance.HasKey(Constants.REMOVE_ADS) ? LocalStorage.Instance.GetBool(Constants.REMOVE_ADS) : false;
        isUnlimited = LocalStorage.Instance.HasKey(Constants.UNLIMITED_PACK) ? LocalStorage.Instance.GetBool(Constants.UNLIMITED_PACK) : false;
        // A new player starts with Constants.DEFAUL_NUMBER_OF_COIN coin hints; a stored count is
        // kept as it is.
        numCoinHints = LocalStorage.Instance.HasKey(Constants.NUM_COIN_HINTS) ? LocalStorage.Instance.GetInt(Constants.NUM_COIN_HINTS) : Constants.DEFAUL_NUMBER_OF_COIN;
        isPlotHintActive = LocalStorage.Instance.HasKey(Constants.IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION) ? LocalStorage.Instance.GetBool(Constants.IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION) : false;

        currentQuestionIndex = LocalStorage.Instance.HasKey(Constants.CURRENT_QUESTION_INDEX) ? LocalStorage.Instance.GetInt(Constants.CURRENT_QUESTION_INDEX) : 0;
        // Question index defaults to 0 and level to 1, matching the level getter's own fallback.
        currentlevelId = LocalStorage.Instance.HasKey(Constants.CURRENT_LEVEL_ID) ? LocalStorage.Instance.GetInt(Constants.CURRENT_LEVEL_ID) : 1;

        // Reset on every first get(), so RemoveAdsPopupCount counts only within the current run.
        LocalStorage.Instance.SetInt(Constants.REMOVE_ADS_POPUP_COUNT, 0);

    }

    /// <summary>
    /// Stores the chars as one string; for example, ['A', '_', 'C'] becomes "A_C", which
    /// GetRevealChar splits back.
    /// </summary>
    public void SetRevealChar(char[] array)
    {
        LocalStorage.Instance.SetString(Constants.ARR_REVEAL_CHAR, new string(array));
    }

    public char[] GetRevealChar()
    {

        // When the key is absent an empty string is stored first, so the result is an empty array
        // rather than null.
        if (LocalStorage.Instance.HasKey(Constants.ARR_REVEAL_CHAR))
        {
            return LocalStorage.Instance.GetString(Constants.ARR_REVEAL_CHAR).ToCharArray();
        }
        else
        {
            LocalStorage.Instance.SetString(Constants.ARR_REVEAL_CHAR, string.Empty);
            return LocalStorage.Instance.GetString(Constants.ARR_REVEAL_CHAR).ToCharArray();

        }
    }
}
