/*
 * Loads hangman questions for one group from the tHangMan table, ordered by nOrderId. Each
 * question holds a movie's answer text, plot summary and actor list. There are two
 * moviesForGroupId overloads, and only one of them also filters on nHangmanType. Both pass
 * convertQuestion to Database.ExecuteReader, which builds each question through getLogoQuestion
 * and getQuestion.
 */
using UnityEngine;
using System.Collections.Generic;
using P31.Helpers;

public class HangManQuestion : MovieQuestion
{
    /// <summary>
    /// Value 2 maps sPlot into summary and value 3 maps sActors into actors, the third and fourth
    /// columns selected by both queries.
    /// </summary>
    public enum HangManQuestionFieldIndexes
    {
        HangManQuestionDescription = 2,
        HangManQuestionActors
    }

    /*
	fiMovieId
	sMovieName
	sPlot
	sActors
	nOrderId
	nHangmanType
    fGroupId
     */
    public string summary;
    public string actors;
    public HangManQuestion()
    {

    }

    public void getQuestion(DataRow reader)
    {
        questionId = (int)reader[(int)MovieQuestion.COLUMNS.QuestionFieldQuestionId];
        answer = (string)reader[(int)MovieQuestion.COLUMNS.QuestionFieldAnswerText];
        // Columns are read by position, so the order of these two reads does not matter, but the
        // SELECT column order does.
        actors = (string)reader[(int)HangManQuestionFieldIndexes.HangManQuestionActors];
        summary = (string)reader[(int)HangManQuestionFieldIndexes.HangManQuestionDescription];

    }
    public static List<HangManQuestion> convertQuestion(DataTable reader)
    {
        List<HangManQuestion> questionArray = new List<HangManQuestion>();
        foreach (DataRow row in reader.Rows)
        {
            HangManQuestion nQuestion = getLogoQuestion(row);
            questionArray.Add(nQuestion);
        }

        return questionArray;
    }

    public static HangManQuestion getLogoQuestion(DataRow row)
    {
        HangManQuestion question = new HangManQuestion();
        question.getQuestion(row);

        return question;
    }

    public static List<HangManQuestion> moviesForGroupId(int groupId, int count, Constants.HangmanGameType hType)
    {
        List<HangManQuestion> arrMovieQuestion = new List<HangManQuestion>();
        // The hangman type enum is cast to its integer value to compare against the nHangmanType
        // column.
        string cmd = "SELECT  \tdistinct(fiMovieId), sMovieName,    \tsPlot,sActors   FROM   tHangMan  WHERE fGroupId = "+groupId+ " and nHangmanType = "+(int)hType+ " ORDER BY nOrderId ASC ";
        arrMovieQuestion = Database.ExecuteReader<List<HangManQuestion>>(cmd, convertQuestion);
        return arrMovieQuestion;

    }

    public static List<HangManQuestion> moviesForGroupId(int groupId, int count)
    {
        List<HangManQuestion> arrMovieQuestion = new List<HangManQuestion>();
        // Without the type filter, this query returns rows of every hangman type in the group.
        string cmd = "SELECT  \tdistinct(fiMovieId), sMovieName,    \tsPlot,sActors   FROM   tHangMan  WHERE fGroupId =" + groupId + " ORDER BY nOrderId ASC ";
        arrMovieQuestion = Database.ExecuteReader<List<HangManQuestion>>(cmd, convertQuestion);
        return arrMovieQuestion;

    }


}
