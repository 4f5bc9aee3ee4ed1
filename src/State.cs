/*
 * Lazily created single shared record of level progress, starting at level 1 with no correct
 * answers and the level not complete.
 */
using UnityEngine;

public class State
{
	public int level;
	public int currentlyAnsweredQuestions;
	public int currentlyCorrectlyAnsweredQuestions;
	public bool isLevelComplete;

	private static State _instance = null;

	private State (){
		level = 1;
		currentlyCorrectlyAnsweredQuestions = 0;
		isLevelComplete = false;
	}

	public static State get()
	{
		if( _instance == null )
		{
			_instance = new State ();
		}
		
		return _instance;
	}
}
