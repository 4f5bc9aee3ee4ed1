/*
 * Loads cave runner questions for one group and game type from the tCaveRunner table, ordered by
 * nOrderId. moviesForGroupId passes convertQuestion to Database.ExecuteReader. convertQuestion
 * walks the rows in query order, builds each question through getLogoQuestion and getQuestion, and
 * numbers each one by its position.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using P31.Helpers;


public class CaveRunnerQuestion : MovieQuestion
{
    public string sImageName;
    public string []sSplits;

   
    
    /// <summary>
    /// Values 2 and 3 match sImageName and sSplits, the third and fourth columns selected in
    /// moviesForGroupId, so reordering that query breaks these reads.
    /// </summary>
    private enum  CaveQuestionFieldIndexes
    {
        CaveQuestionFieldImageName = 2,
        CaveQuestionnFieldSplits
    };

    public CaveRunnerQuestion()
    {
    }

    public void getQuestion(DataRow reader)
    {
        questionId = (int)reader[(int)MovieQuestion.COLUMNS.QuestionFieldQuestionId];
        answer = (string)reader[(int)MovieQuestion.COLUMNS.QuestionFieldAnswerText];

        sImageName = (string)reader[(int)CaveQuestionFieldIndexes.CaveQuestionFieldImageName];
        
        string splits = (string)reader [(int)CaveQuestionFieldIndexes.CaveQuestionnFieldSplits];
        // A null or empty splits column falls back to the whole upper-cased answer as a single
        // piece, so answer "Up" gives {"UP"}, while a stored "CA|VE" gives {"CA","VE"} unchanged
        // in case.
        if (splits == null || splits.Length <= 0) 
        {
            splits = answer.ToUpper ();
        }
        sSplits = splits.Split (new char[]{ '|' });	
        isDone = false;


    }

    public static List<CaveRunnerQuestion> convertQuestion(DataTable reader)
    {
        List<CaveRunnerQuestion> questionArray = new List<CaveRunnerQuestion>();

        int aIndex=0;
        foreach (DataRow row in reader.Rows)
        {
            CaveRunnerQuestion nQuestion = getLogoQuestion(row);
            // Positions start at 0 and follow the nOrderId order of the query.
            nQuestion.index = aIndex;
            questionArray.Add(nQuestion);
            aIndex = aIndex + 1;
        }

        return questionArray;
    }

    public static CaveRunnerQuestion getLogoQuestion(DataRow row)
    {
        CaveRunnerQuestion question = new CaveRunnerQuestion();
        question.getQuestion(row);

        return question;
    }

    public  static List<CaveRunnerQuestion> moviesForGroupId(int groupId, int gameType, int count)
    {
        List<CaveRunnerQuestion> arrMovieQuestion = new   List<CaveRunnerQuestion>();
        string cmd = "SELECT  distinct(fiMovieId), sMovieName, sImageName,sSplits From tCaveRunner WHERE  fGroupID = " + groupId +" and nGameType = "+gameType+"  ORDER BY nOrderId ASC ";
        arrMovieQuestion =  Database.ExecuteReader<List<CaveRunnerQuestion>>(cmd, convertQuestion);
        return arrMovieQuestion;

    }

}
