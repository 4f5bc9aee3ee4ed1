/*
 * Holds one shared question session for the current level; getInstance lazily creates the single
 * instance, which captures the State singleton when it is constructed. generateQuestionsForLevel
 * must run first, since it sets currentLevel, which currentGameTypeID and getNumQuestions
 * dereference. It also resets the streak, the question list, the index and the State's
 * correct-answer count.
 */
using UnityEngine;

using System.Collections.Generic;

public class QuestionGenerator
{
	public List<QuestionGenerator> arrQuestions = new List<QuestionGenerator>();
	public int qIndex;
	
	public LevelInfo currentLevel;
	
	public State stateObj;
	
	public bool isGameComplete;

	public Constants.GameTypeEnum currentGameType;
	public int numQuestions;
	public int numLogosForGuessTheLogo;
	public int rightStreak;

	private QuestionGenerator()
	{
		stateObj = State.get ();
		isGameComplete = false;

		numLogosForGuessTheLogo = 4;
	}

	private static QuestionGenerator _questionGenerator = null;
	public static QuestionGenerator getInstance()
	{
		if( _questionGenerator == null )
		{
			_questionGenerator = new QuestionGenerator();
		}
		return _questionGenerator;
	}

	public void generateQuestionsForLevel(LevelInfo levelInfo)
	{
		currentLevel = levelInfo;
		rightStreak = 0;

		resetQuestionArray ();

		Constants.GameTypeEnum gameTypeID = currentLevel.GameTypeID;
		
		switch (gameTypeID) {
		
			case Constants.GameTypeEnum.Runner:
				break;
		
			case Constants.GameTypeEnum.CaveRunner:
		case Constants.GameTypeEnum.Emoji:
		case Constants.GameTypeEnum.TwoPics:
				break;
		
			case Constants.GameTypeEnum.Trailer:
				break;
		
			case Constants.GameTypeEnum.XWords:
				break;

			case Constants.GameTypeEnum.HangmanStrip:
			case Constants.GameTypeEnum.HangmanBomb:
			case Constants.GameTypeEnum.HangmanBoxer:
				break;

			case Constants.GameTypeEnum.WallOfFame:
				break;
		
			case Constants.GameTypeEnum.Bingo:
				break;
		
			case Constants.GameTypeEnum.TicTacToe:
				break;
		
			case Constants.GameTypeEnum.Fonts:
				break;
		
			case Constants.GameTypeEnum.Quotes:
				break;
		
			case Constants.GameTypeEnum.TagLines:
				break;

			case Constants.GameTypeEnum.HiddenObject:
				break;
		}
	}

	public Constants.GameTypeEnum currentGameTypeID()
	{
		return currentLevel.GameTypeID;
	}
	
	/// <summary>
	/// Also zeroes the shared State's correct-answer count, so any holder of State.get() sees the
	/// reset.
	/// </summary>
	public void resetQuestionArray()
	{
		if(arrQuestions != null && arrQuestions.Count > 0)
		{
			arrQuestions.Clear();
		}

		qIndex = 0;

		stateObj.currentlyCorrectlyAnsweredQuestions = 0;
	}

	/// <summary>
	/// Reads the level's configured count, not arrQuestions.Count.
	/// </summary>
	public int getNumQuestions()
	{
		return currentLevel.GameTotalQs;
	}

	public List<QuestionGenerator > getQuestionArray()
	{
		return arrQuestions;
	}
	
	/// <summary>
	/// Returns the item at qIndex and advances it, wrapping to 0 after the last, so with three
	/// items successive calls return items 0, 1, 2, 0; an empty list throws.
	/// </summary>
	public QuestionGenerator getQuestion()
	{
		QuestionGenerator question = arrQuestions [qIndex];
		qIndex ++;
		if(qIndex >= arrQuestions.Count)
		{
			qIndex = 0;
		}
		
		return question;
	}
}
