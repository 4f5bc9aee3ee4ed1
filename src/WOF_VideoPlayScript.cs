/*
 * Logs an analytics event, plays the intro movie full screen, then loads the ads scene.
 */
using UnityEngine;
using System.Collections;

public class WOF_VideoPlayScript : MonoBehaviour {
	
	public GameObject		m_SkipButton;
	
 
	#region MonoBehaviour

	 private void Start ()
	{
		string filename = "IntroAnimation_iPhone4s.mp4";
		
		FlurrySessionManager.instance.LogEvent(Constants.HHVideoAdShown);
		
		StartCoroutine( CoroutinePlayMovie(filename) );
		
	}

	protected IEnumerator CoroutinePlayMovie( string fileName)
	{
		// While the setting is false, the movie plays with hidden controls and cannot be skipped;
		// it is set true after playing, so later plays cancel on input.
		if( Settings.get().isGetMoviePlayerCancelOnInput ) 
		{
			Handheld.PlayFullScreenMovie(fileName, Color.black, FullScreenMovieControlMode.CancelOnInput, FullScreenMovieScalingMode.AspectFill);
		}
		else 
		{
			Handheld.PlayFullScreenMovie(fileName, Color.black, FullScreenMovieControlMode.Hidden, FullScreenMovieScalingMode.AspectFill);
		}

		Settings.get().isGetMoviePlayerCancelOnInput = true;
		// Two end-of-frame waits pass before the next scene starts loading.
		yield return new WaitForEndOfFrame();
		yield return new WaitForEndOfFrame();
		Util.Log( "Video playback completed." );
		Application.LoadLevelAsync("WOF_AdsScene");
	}
	#endregion
}
