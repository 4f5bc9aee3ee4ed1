/*
 * Loads the wall-of-fame movie questions stored in the tWallOfFame table. moviesForLevelId queries
 * one level's rows ordered by nOrderId and hands the table to convertQuestion, which builds one
 * question per row through getLogoQuestion and getQuestion and numbers them by position.
 * getPlotHint fetches just the plot text for the level and question held in Settings, and
 * convertString pulls that value from the result.
 */
using System;
using System.Data;
using System.Collections.Generic;

using UnityEngine;

public class WallOfFameQuestion : MovieQuestion{
	/// <summary>
	/// These ordinals are the column positions in the SELECT of moviesForLevelId, so reordering
	/// either the enum or the query's columns makes getQuestion read the wrong columns.
	/// </summary>
	public enum WallOfFameQuestionFieldIndexes{
		WallOfFameQuestionFieldMovieId,
		WallOfFameQuestionFieldReleaseYear,
		WallOfFameQuestionFieldGenre,
		WallOfFameQuestionFieldOscar,
		WallOfFameQuestionFieldMovieName,
		WallOfFameQuestionFieldLevelId,
		WallOfFameQuestionFieldOrderId,
		WallOfFameQuestionFieldImageName,
		WallOfFameQuestionFieldWinLine,
		WallOfFameQuestionFieldMoviePlot,
		WallOfFameQuestionFieldTrivia1,
		WallOfFameQuestionFieldRevealChar,
		WallOfFameQuestionFieldBitlyURL,
	}
	
	public int movieId;
	public int releaseYear;
	public string genre;
	public string oscar;
	public string movieName;
	public int levelId;
	public int orderId;
	public string imageName;
	public string winLine;
	public string moviePlot;
	public string trivia1;
	public char []arrRevealChar;
	public string bitlyURL;

	public WallOfFameQuestion(){
	}
	
	/// <summary>
	/// Each column is read by position with a direct cast, so a column of another type or a null
	/// value makes the cast throw. It also fills the inherited questionId and answer from the movie
	/// id and name.
	/// </summary>
	public void getQuestion(DataRow reader){
		movieId = (int)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldMovieId];
		releaseYear = (int)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldReleaseYear];
		genre = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldGenre];
		oscar = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldOscar];
		movieName = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldMovieName];
		levelId = (int)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldLevelId];
		orderId = (int)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldOrderId];
		imageName = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldImageName];
		winLine = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldWinLine];
		moviePlot = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldMoviePlot];
		trivia1 = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldTrivia1];
		string revealText = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldRevealChar];
		// Spaces are dropped before upper-casing, e.g. "the end" becomes "THEEND", giving the
		// characters T,H,E,E,N,D.
		revealText = revealText.Replace(" ",string.Empty);
		revealText = revealText.ToUpper();
		arrRevealChar = revealText.ToCharArray();
		bitlyURL = (string)reader[(int)WallOfFameQuestionFieldIndexes.WallOfFameQuestionFieldBitlyURL];
		questionId = movieId;
		answer = movieName;
	}
	
	public static List<WallOfFameQuestion> convertQuestion(DataTable reader){
		List<WallOfFameQuestion> listQuestions = new List<WallOfFameQuestion>();
		int index = 0;
		foreach(DataRow row in reader.Rows){
			WallOfFameQuestion question = getLogoQuestion(row);
			// The 0-based index follows row order, which is nOrderId order because of the query's
			// ORDER BY.
			question.index = index;
			listQuestions.Add(question);
			index++;
		}
		return listQuestions;
	}
	
	public static WallOfFameQuestion getLogoQuestion(DataRow row){
		WallOfFameQuestion question = new WallOfFameQuestion();
		question.getQuestion(row);
		return question;
	}	
	
	#region Database Method
	public static List<WallOfFameQuestion> moviesForLevelId(int LevelId)
	{
		List<WallOfFameQuestion> questions = new List<WallOfFameQuestion>();
		string sql = "SELECT fiMovieId, nReleaseYear,\tsGenre, sOscar, sMovieName,\tnLevelId, nOrderId,\tsImageName,\tsWinLine, sMoviePlot, sTrivia1,\tsRevealChar, sBitlyURL FROM tWallOfFame where nLevelId = "+LevelId+" ORDER BY nOrderId ";
		questions = Database.ExecuteReader<List<WallOfFameQuestion>>(sql, convertQuestion);
		return questions;

	}		
	
	public static string getPlotHint()
	{
        // The 0-based current index is looked up as nOrderId, which starts at 1.
        int questionIndex = Settings.get().currentQuestionIndex > 0 ? Settings.get().currentQuestionIndex + 1 : 1;
        string sql = "SELECT sMoviePlot FROM tWallOfFame where nLevelId = " + Settings.get().currentlevelId + " and nOrderId = " + questionIndex;
		return Database.ExecuteReader<string>(sql, convertString);
	}
	
	/// <summary>
	/// The loop overwrites plot on each row, so this returns the first column of the last row, or
	/// null when no rows match.
	/// </summary>
	public static string convertString(DataTable reader){
		string plot = null;
		foreach(DataRow row in reader.Rows){
			plot = (string)row[0];
		}
		return plot;
	}	
	#endregion
}
