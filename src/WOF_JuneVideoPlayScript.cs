/*
 * Plays a splash movie full screen and then loads the main menu scene; pressing Escape on any
 * frame loads the menu straight away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WOF_JuneVideoPlayScript : MonoBehaviour {
	void Start () 
	{
		string fileName = "June_LogoSplash_SH.mp4";
		StartCoroutine(CoroutinePlayMovie(fileName));
	}
	
	protected IEnumerator CoroutinePlayMovie(string fileName)
	{
		Util.Log(" +++++++++++++++++++++++++++++ " + Application.streamingAssetsPath + "/" + fileName);
		yield return new WaitForSeconds(0f);
		// Unity pauses while a full-screen movie plays, so the menu load below runs once playback
		// ends.
		Handheld.PlayFullScreenMovie(fileName, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.Fill);
		Application.LoadLevel("WOF_MainMenuScene");		
		
	}
	
	void Update () 
	{
		if (Input.GetKeyDown (KeyCode.Escape)) { 
			Application.LoadLevel ("WOF_MainMenuScene");
		} 
	}
}
