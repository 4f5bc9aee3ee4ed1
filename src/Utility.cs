/*
 * Maps a game type to its short code string, as used by LevelInfo.currentGameTypeString.
 */
using UnityEngine;

public class Utility
{
	
	/// <summary>
	/// Each listed game type maps to a fixed code of two to four characters. Any value without a
	/// case falls to default and returns null, so callers must allow a null result.
	/// </summary>
	public static string getGameString(Constants.GameTypeEnum type)
	{
		string gameType = null;
		switch(type)
		{
		case Constants.GameTypeEnum.Runner:
			gameType ="RUN";
			break;
			
		case Constants.GameTypeEnum.TicTacToe:
			gameType = "TTT";
			break;
			
		case Constants.GameTypeEnum.Bingo:
			gameType = "BIN";
			break;
			
		case Constants.GameTypeEnum.TagLines:
			gameType = "TAG";
			break;
			
		case Constants.GameTypeEnum.Quotes:
			gameType = "QUO";
			break;			
			
		// CaveRunner maps to POS rather than to a code formed from its name.
		case Constants.GameTypeEnum.CaveRunner:
			gameType = "POS";
			break;
			
		case Constants.GameTypeEnum.Fonts:
			gameType = "FNT";
			break;
			
		case Constants.GameTypeEnum.WallOfFame:
			gameType = "WOF";
			break;

		case Constants.GameTypeEnum.HangmanBomb:
			gameType = "HBMB";
			break;

		case Constants.GameTypeEnum.HangmanStrip:
			gameType = "HSTR";
			break;

		case Constants.GameTypeEnum.HangmanBoxer:
			gameType = "HBOX";
			break;

		case Constants.GameTypeEnum.Emoji:
			gameType = "EMO";
			break;

		case Constants.GameTypeEnum.TwoPics:
			gameType = "2PIC";
			break;

		case Constants.GameTypeEnum.XWords:
			gameType = "XWD";
			break;

		case Constants.GameTypeEnum.Trailer:
			gameType = "TRL";
			break;

		case Constants.GameTypeEnum.HiddenObject:
			gameType = "HO";
			break;
			
		default:
			break;
		}
		return gameType;
	}

}
