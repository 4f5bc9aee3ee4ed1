/*
 * Builds LevelInfo records from rows of the tLevelMaster table and looks levels up either by map
 * checkpoint or at random by game type. Each lookup builds a SELECT and passes it to
 * Database.ExecuteReader with getLevelInfoCollectionFromReader as the converter. That converter
 * turns each DataRow into a LevelInfo through getLevelInfoFromReader. Rows are read by position,
 * so the COLUMNS enum order must match the SELECT column order. MovieQuestion holds a question id
 * and answer, read from a row by position in the same way.
 */
using UnityEngine;
using System.Data;

using System.Collections.Generic;

public class LevelInfo
{
	/// <summary>
	/// Each member's ordinal is used as a DataRow column index, so this order must match both
	/// SELECT lists; inserting or reordering a member shifts every read after it.
	/// </summary>
	public enum COLUMNS
	{
		LevelInfoFieldLevelID,
		LevelInfoFieldMapCheckpointNumber,
		LevelInfoFieldGameTypeID,
		LevelInfoFieldGameGroupID,
		LevelInfoFieldGameTotalQs,
		LevelInfoFieldTotalTime,
		LevelInfoFieldEnvironment,
		LevelInfoFieldLevelDesc,
		LevelInfoFieldLevelStartDescription,
		LevelInfoFieldRetryCountCompleted,
		LevelInfoFieldRetryCountNotCompleted
	};

	// a copy of memory fields that we get from the DB
	// so that we don't have to maintain a DB connection the entire time
	public	int				LevelID;
	public	int				MapCheckpoint;
	public	Constants.GameTypeEnum		GameTypeID;
	public	int				GameGroupID;
	public	int				GameTotalQs;
	public	int             TotalTime;
	public	int             tunnelImageId;
	public	int             backgroundImageId;
	public	int             enemyImageId;
	public	int 			retryCountCompleted;
	public	int 			retryCountNotCompleted;
			public string   LevelDesc;
			public string   LevelStartDescription;
			public string   gameUID;
			public bool 	isStoryAvailable;
			public bool 	shouldShowStory;
			public bool     didResume;
			public bool 	isRetrying;
			int             numResumeTokensUsed;
			long            levelStartTime;

	public LevelInfo()
	{
	}

	/// <summary>
	/// Each numeric column is unboxed with a direct (int) cast, which throws InvalidCastException
	/// if the value is boxed as any other type, such as long.
	/// </summary>
	static internal LevelInfo getLevelInfoFromReader (DataRow resultTable)
	{
		LevelInfo temp = new LevelInfo();

		temp.LevelID 	   = (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldLevelID];
		temp.MapCheckpoint = (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldMapCheckpointNumber];
		temp.GameTypeID    = (Constants.GameTypeEnum) (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldGameTypeID];
		temp.GameGroupID   = (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldGameGroupID];
		temp.GameTotalQs   = (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldGameTotalQs];
		temp.TotalTime     = (int) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldTotalTime];
		temp.retryCountCompleted = (int)resultTable[(int)LevelInfo.COLUMNS.LevelInfoFieldRetryCountCompleted];
		temp.retryCountNotCompleted = (int)resultTable[(int)LevelInfo.COLUMNS.LevelInfoFieldRetryCountNotCompleted];

		// The environment column holds comma-separated integers and only the first two are read,
		// so "3,7" gives tunnelImageId 3 and backgroundImageId 7; fewer than two parts, or a part
		// that is not a number, throws.
		string text = (string) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldEnvironment];
		string []result = text.Split(',');

		temp.tunnelImageId 			= int.Parse(result[0]);
		temp.backgroundImageId 		= int.Parse(result[1]);

		temp.LevelDesc              = (string) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldLevelDesc];
		temp.LevelStartDescription  = (string) resultTable[(int) LevelInfo.COLUMNS.LevelInfoFieldLevelStartDescription];
		return temp;
	}

	/// <summary>
	/// Expects at least one matching row. With none, indexing the empty list throws, and with
	/// several only the first is returned.
	/// </summary>
	public static LevelInfo levelWithMapCheckpointNumber(int mapCheckpointNumber)
	{
		string query;

		query = @"SELECT " +
			" nLevelID, " +
				" nMapCheckpoint, " +
				" nGameTypeID, " +
				" nGameGroupID, " +
				" nGameTotalQs, " +
				" nTotalTime, " +
				" sEnvironment, " +
				" sLevelDescription, " +
				" sLevelStartDescription, " +
				" nRetryCountCompleted, " +
				" nRetryCountNotCompleted " +
			" FROM " +
				" tLevelMaster as t1 " + 
			" WHERE " +
				" nMapCheckpoint = " + mapCheckpointNumber;

		List<LevelInfo> mapArr = Database.ExecuteReader<List<LevelInfo>>(query, getLevelInfoCollectionFromReader);

		return mapArr [0];
	}

	/// <summary>
	/// Ordering by random() with limit 1 picks one matching level at random; returns null when no
	/// level has that game type.
	/// </summary>
	public static LevelInfo randomLevelWithGameTypeId(int gameTypeId)
	{
		string query;

		query = @"SELECT " +
			" nLevelID, " +
				" nMapCheckpoint, " +
				" nGameTypeID, " +
				" nGameGroupID, " +
				" nGameTotalQs, " +
				" nTotalTime, " +
				" sEnvironment, " +
				" sLevelDescription, " +
				" sLevelStartDescription, " +
				" nRetryCountCompleted, " +
				" nRetryCountNotCompleted " +
			" FROM " +
				" tLevelMaster as t1 " + 
			" WHERE " +
				" nGameTypeID = " + gameTypeId + 
			" order by random() " + 
			" limit 1 ";

		List< LevelInfo > mapArr = Database.ExecuteReader<List<LevelInfo>>(query, getLevelInfoCollectionFromReader);
		LevelInfo levelInfo = null;
		if(mapArr.Count > 0)
		{
			levelInfo = mapArr [0];
		}

		return levelInfo;
	}

	/// <summary>
	/// Converter handed to Database.ExecuteReader; yields one LevelInfo per row in table order, or
	/// an empty list for an empty table.
	/// </summary>
	static internal List<LevelInfo> getLevelInfoCollectionFromReader (DataTable resultTable)
	{
		List<LevelInfo> arr = new List<LevelInfo> ();

		foreach (DataRow row in resultTable.Rows) {
			LevelInfo gotLevel = getLevelInfoFromReader (row);
			arr.Add (gotLevel);
		}

		return arr;
	}

	public void setLevelStartDescription(string newText)
	{
		LevelStartDescription = parseDBString(newText);
	}
	
	/// <summary>
	/// Expands the DB placeholders: newline markers become line breaks, the logos marker becomes a
	/// literal %d, and the question marker becomes GameTotalQs. With GameTotalQs 10, "Answer
	/// &lt;%nGameTotalQs%&gt;" becomes "Answer 10", so GameTotalQs must already be set.
	/// </summary>
	public string parseDBString(string text)
	{
		text = text.Replace("<%newline%>",                 "\n");
		text = text.Replace("<%nLogosRemaining%>",         "%d");
		text = text.Replace("<%nGameTotalQs%>",            string.Empty+this.GameTotalQs);
		return text;
	}

	public string currentGameTypeString()
	{
		return Utility.getGameString (GameTypeID);
	}
}

public class MovieQuestion
{
	public enum COLUMNS
	{
		QuestionFieldQuestionId = 0,
		QuestionFieldAnswerText,
		/// <summary>
		/// Value 2, one past the last column index read by getQuestion.
		/// </summary>
		QuestionLastFieldId
	};

	public int questionId;
	public string answer;
	public int index;

	public Constants.AnswerStatus answerStatus;
	public bool isDone;

	public MovieQuestion()
	{
	}

	/// <summary>
	/// Fills questionId and answer from columns 0 and 1 of the row.
	/// </summary>
	public void getQuestion(DataRow reader)
	{
		questionId                  = (int)    reader[(int)COLUMNS.QuestionFieldQuestionId];
		answer                      = (string) reader[(int)COLUMNS.QuestionFieldAnswerText];
	}
}
