/// <summary>
/// Holds shared values for the game: string keys, in-app product identifiers, coin costs and level
/// counts. It also defines enums for game modes, hangman variants, answer tile kinds, answer status
/// and game results, and two plain data classes for free-coin and settings list entries. Members
/// marked const are copied into calling code at compile time, while the static fields can be
/// reassigned at runtime.
/// </summary>
public class Constants
{
		/// <summary>
		/// Each of these five string constants holds its own field name as its value, so the name
		/// and the stored text match.
		/// </summary>
		public const string HHVideoAdShown = "HHVideoAdShown";
        public const string HHInstallShown = "HHInstallShown";
        public const string HHInstallClosedTapped = "HHInstallClosedTapped";
        public const string HHInstallTapped = "HHInstallTapped";
        public const string HHInstalledSuccessful = "HHInstalledSuccessful";

    public enum GameTypeEnum
    {
        /// <summary>
        /// Members after Runner take consecutive values, so CaveRunner is 2, Trailer is 3 and
        /// TimeLine is 17. Reordering or inserting a member shifts every later value.
        /// </summary>
        Runner = 1,
        CaveRunner,
        Trailer,
        Bingo,
        HangmanStrip,
        Emoji,
        TicTacToe,
        WallOfFame,
        Quotes,
        TwoPics,
        HiddenObject,
        Fonts,
        XWords,
        TagLines,
        HangmanBomb,
        HangmanBoxer,
        TimeLine,
    }

    public enum HangmanGameType
    {
        /// <summary>
        /// Numbering starts at 1 here and in the next two enums, so a default-initialised variable
        /// of these types (0) matches no named member.
        /// </summary>
        StripMan = 1,
        Bomber,
        BoxerMan,
    }

    public enum AnsTileType
    {
        StripGameType = 1,
        BomberGameType,
        BoxerGameType,
        WallOfFrameGameType,
    }

    public enum AnswerStatus
    {
        Correct = 1,
        Wrong
    }

    public enum GameResult
    {
        NoResult = 0,
        Win = 1,
        Lose = 2,
        Draw = 3,
        /// <summary>
        /// Timeout and TimeOut share the value 4, so either spelling compares equal, and turning 4
        /// back into a name may give either one.
        /// </summary>
        Timeout = 4,
        TimeOut = 4,
    }

    /// <summary>
    /// These are static fields rather than const, so other code may change them while the game runs
    /// and readers see the updated value.
    /// </summary>
    public static int NUMBER_OF_LEVELS = 15;
    public static int DEFAUL_NUMBER_OF_COIN = 500;

    //GTM HOLLYWOOD HERO
    public static string GTM_HOLLYWOOD_HERO_BUNDLE_ID = "com.zenlalio.guessthemoviehollywoodhero";
    public static string GTM_HOLLYWOOD_HERO_APP_URL = "https://play.google.com/store/apps/details?id=com.zenlalio.guessthemoviehollywoodhero";

    public static string IN_APP_SMALL_PACK_ID = "com.zenlalio.gtmcharacters.smallpack";
    public static string IN_APP_MEGA_PACK_ID = "com.zenlalio.gtmcharacters.megapack";
    public static string IN_APP_UNLIMITED_PACK_ID = "com.zenlalio.gtmcharacters.unlimitedpack";
    public static string IN_APP_REMOVE_ADS_ID = "com.zenlalio.gtmcharacters.removeads";
    public const string IN_APP_LIVES_RESTORATION = "com.zenlalio.gtmcharacters.livesrestoration";
    public const string IN_APP_HINTS_PURCHASE = "com.zenlalio.gtmcharacters.hints";
    public const string IN_APP_RESUME_TOKENS_PURCHASE = "com.zenlalio.gtmcharacters.resumetokens";

    public static int REVEAL_CONSUMED_COINS = 60;
    public static int PLOT_CONSUMED_COINS = 60;

    /// <summary>
    /// Each key from here on is a string equal to its field name.
    /// </summary>
    public static string IS_MUSIC = "IS_MUSIC";
    public static string IS_SOUND_FX = "IS_SOUND_FX";
    public static string IS_NOTIFICATUONS = "IS_NOTIFICATUONS";
    public static string CURRENT_PLAYED_BG_SOUND_ID = "CURRENT_PLAYED_BG_SOUND_ID";
    public static string NUM_COIN_HINTS = "NUM_COIN_HINTS";
    public static string CURRENT_LEVEL_ID = "CURRENT_LEVEL_ID";
    public static string MAX_LEVEL_ID = "MAX_LEVEL_ID";
    public static string CURRENT_QUESTION_INDEX = "CURRENT_QUESTION_INDEX";
    public static string SHOW_AD = "SHOW_AD";
    public static string REMOVE_ADS = "REMOVE_ADS";
    public static string UNLIMITED_PACK = "UNLIMITED_PACK";
    public static string PURCHASED_PLOT_HINT_FOR_ANS = "PURCHASED_PLOT_HINT_FOR_ANS";
    public static string PURCHASED_REMOVE_HINT_FOR_ANS = "PURCHASED_REMOVE_HINT_FOR_ANS";

    public static string SHOW_PLOT_HINT_CONFIRMATION_ALERT = "SHOW_PLOT_HINT_CONFIRMATION_ALERT";
    public static string SHOW_REVEAL_HINT_CONFIRMATION_ALERT = "SHOW_REVEAL_HINT_CONFIRMATION_ALERT";
    public static string GAME_STRIKE = "GAME_STRIKE";
    public static string DFP_SHOW_AD_COUNT = "DFP_SHOW_AD_COUNT";
    public static string IS_ENABLE_WATCH_VIDEO = "IS_ENABLE_WATCH_VIDEO";

    public static string IS_ENABLE_SHARE_ON_FB = "IS_ENABLE_SHARE_ON_FB";
    public static string IS_ENABLE_SHARE_ON_TW = "IS_ENABLE_SHARE_ON_TW";
    public static string IS_ENABLE_LOGIN_TO_FB = "IS_ENABLE_LOGIN_TO_FB";
    public static string IS_ENABLE_CHALLENGE = "IS_ENABLE_CHALLENGE";
    public static string ARR_REVEAL_CHAR = "ARR_REVEAL_CHAR";
    public static string IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION = "IS_ACTIVE_PLOT_HINT_FOR_CURRENT_QUESTION";

    public static string REMOVE_ADS_POPUP_COUNT = "REMOVE_ADS_POPUP_COUNT";
    public static string PUSH_NOTIFICATION_TOKEN = "PUSH_NOTIFICATION_TOKEN";


}

public class FreeCoinsItem
{
	/// <summary>
	/// Plain data holder with public fields and no behaviour; Quantity is stored as text, not a
	/// number.
	/// </summary>
	public int FreeCoinsItemID;
	public string IconImageName;
	public string Title;
	public string SubTitle;
	public string Quantity;
}

public class SettingsItem
{
	public string ItemTitle;
	public string ItemType;
	public string ItemText;
	public string ItemImageName;
}
