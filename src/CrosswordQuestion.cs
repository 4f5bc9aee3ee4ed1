/*
 * Loads crossword questions for one group from the tCrossWords table, ordered by nOrderId. Each
 * row becomes a question holding a common word, a list of unique words, a common word index and a
 * short description. moviesForGroupId passes convertor to Database.ExecuteReader, and convertor
 * builds each question through getLogoQuestion and getQuestion. Unlike the cave runner loader, it
 * assigns no index to the questions.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using P31.Helpers;

public class CrosswordQuestion : MovieQuestion
{
    public string commonWord;
    public string[] uniqueWords;
    public int commonWordIndex;
    public string shortdescription;
/*	fiMovieId
	sMovieName
	sCommonWord
	sUniqueWords
	nCommonWordIndex
	sShortDescription*/
    public enum CrosswordQuestionFieldIndexes
    {
		CrosswordQuestionFieldCommonWord =2,
		CrosswordQuestionFieldUniqueWords,
		CrosswordQuestionFieldCommonWordIndex,
		CrosswordQuestionFieldShortDescription
    }

    public CrosswordQuestion()
    {

    }

    public void getQuestion(DataRow reader)
    {
        questionId = (int)reader[(int)MovieQuestion.COLUMNS.QuestionFieldQuestionId];
        answer = (string)reader[(int)MovieQuestion.COLUMNS.QuestionFieldAnswerText];

        commonWord = (string)reader[(int)CrosswordQuestionFieldIndexes.CrosswordQuestionFieldCommonWord];
        string str = (string)reader[(int)CrosswordQuestionFieldIndexes.CrosswordQuestionFieldUniqueWords];
        // The stored unique words are comma-separated, so "CAT,DOG,OWL" gives three entries, and
        // an empty string gives one empty entry.
        uniqueWords = str.Split(',');
        commonWordIndex = (int)reader[(int)CrosswordQuestionFieldIndexes.CrosswordQuestionFieldCommonWordIndex];
        shortdescription = (string)reader[(int)CrosswordQuestionFieldIndexes.CrosswordQuestionFieldShortDescription];

    }

    public static List<CrosswordQuestion> moviesForGroupId(int groupId, int count)
    {
        List<CrosswordQuestion> arrMovieQuestion = new List<CrosswordQuestion>();
        // This SELECT's column order must stay in step with CrosswordQuestionFieldIndexes, since
        // getQuestion reads the columns by position.
        string cmd = "SELECT  \tdistinct(fiMovieId), sMovieName,    \tsCommonWord,sUniqueWords,nCommonWordIndex,sShortDescription   FROM   tCrossWords  WHERE fGroupID = "+groupId+" ORDER BY nOrderId ASC ";
        arrMovieQuestion = Database.ExecuteReader<List<CrosswordQuestion>>(cmd, convertor);
        return arrMovieQuestion;

    }

    public static List<CrosswordQuestion> convertor(DataTable reader)
    {
        List<CrosswordQuestion> questionArray = new List<CrosswordQuestion>();
        foreach (DataRow row in reader.Rows)
        {
            CrosswordQuestion nQuestion = getLogoQuestion(row);
            questionArray.Add(nQuestion);
        }

        return questionArray;
    }

   
    public static CrosswordQuestion getLogoQuestion(DataRow row)
    {
        CrosswordQuestion question = new CrosswordQuestion();
        question.getQuestion(row);

        return question;
    }


}
