/*
 * Slides a share popup up from below the screen and back down, and routes its three buttons to
 * Facebook sharing, Twitter posting or closing. ShowSharePopup stores the link to share, parks the
 * container below the visible area and starts moveUp, which tweens it into view and then unlocks
 * closing. The close button runs moveDown only after that unlock; moveDown announces the close,
 * tweens the panel off screen and deactivates the object. Facebook and Twitter taps log in first
 * when needed, chaining their steps through callbacks that hide each progress dialog and end in an
 * alert.
 */
using UnityEngine;
using System.Collections;
public class WOF_SharePopUpScriptManager : MonoBehaviour
{
	
	public GameObject			m_FacebookButton;
	public GameObject			m_TwitterButton;
	public GameObject			m_ClosedButton;
	public GameObject			m_TextContainer;
	public GameObject			m_PopupBg;

	 /// <summary>
	 /// The tweened transform; it is set in both Start and ShowSharePopup, so the popup still works
	 /// if shown before Start has run.
	 /// </summary>
	 private  Transform			tr_Container;
	 private string strBitlyURL;
	
	 /// <summary>
	 /// Reference screen size in UI units; only the height is read, to place the panel relative to
	 /// the bottom of the screen.
	 /// </summary>
	 private  float				screenW = 960;
	 private  float				screenH = 1280;
	
	 /// <summary>
	 /// True while the popup slides in; ClosedButtonTapped ignores taps until moveUp clears it.
	 /// </summary>
	 private  bool 				isMove = true;

	
	#region MonoBehaviour

	 private void Start ()
	{
		tr_Container = transform;
		UIEventListener.Get( m_FacebookButton ).onClick += FacebookButtonTapped;
		UIEventListener.Get( m_TwitterButton ).onClick += TwitterButtonTapped;
		UIEventListener.Get( m_ClosedButton ).onClick += ClosedButtonTapped;
	}

	public  void ShowSharePopup(string bitlyURL)
	{
		// A popup reopened while the last close still slides down must not be hidden by it.
		StopAllCoroutines();
		isMove = true;
		tr_Container = transform;
		strBitlyURL = bitlyURL;
		Util.Log (" strBitlyURL "+strBitlyURL);
		
		// Parks the panel below the screen at y = -bgHeight - 640, so a background 400 units tall
		// starts at -1040.
		tr_Container.localPosition = new Vector3(tr_Container.localPosition.x ,-m_PopupBg.transform.localScale.y -screenH*0.5f , tr_Container.localPosition.z);
	
		StartCoroutine ( moveUp());
	}
	
	private  IEnumerator moveUp()
	{
		// Reuses an existing tween component, so repeated shows do not stack components; moveDown
		// relies on this one existing.
		TweenPosition tp = tr_Container.gameObject.GetComponent<TweenPosition>();
		if(tp == null)
		{
			tp = tr_Container.gameObject.AddComponent<TweenPosition>();
		}
		
		tp.delay = 0.0f;
		tp.duration = 0.200f;
		tp.@from = tr_Container.localPosition;
		// Target y = bgHeight*0.5 - 640; with a height of 400 the panel rises 600 units, to -440.
		tp.to = new Vector3(tr_Container.localPosition.x ,m_PopupBg.transform.localScale.y*0.5f -screenH*0.5f , tr_Container.localPosition.z);
		tp.Reset();
		tp.Play(true);

		// The wait outlasts the 0.2 s tween, so a close tap cannot start before the slide-in
		// finishes.
		yield return new WaitForSeconds(0.500f);
		isMove = false;
	
	}
	private  IEnumerator moveDown()
	{
		// Listeners hear about the close as soon as it begins, not after the slide-out.
		Messenger.Broadcast(Messeges.SHARE_POPUP_CLOSED);

		// No null check is needed because moveUp added the component, and moveUp always runs
		// before closing is unlocked.
		TweenPosition tp = tr_Container.gameObject.GetComponent<TweenPosition>();
		tp.delay = 0.0f;
		tp.duration = 0.500f;
		tp.@from = tr_Container.localPosition;
		tp.to = new Vector3(tr_Container.localPosition.x ,-m_PopupBg.transform.localScale.y -screenH*0.5f , tr_Container.localPosition.z);
		tp.Reset();
		tp.Play(true);

		// Deactivation waits just past the 0.5 s tween so the whole slide-out is seen.
		yield return new WaitForSeconds(0.550f);
		if(transform.gameObject) transform.gameObject.SetActive(false);
	}
	 private void Update ()
	{
	}

	#endregion
	private void FacebookButtonTapped( GameObject go )
	{
		// Without a valid session, login takes two steps, read permissions and then publish
		// permissions, and the share dialog opens only if both succeed; each progress dialog is
		// hidden in its own callback.
		if(!JuneFacebook.Get().IsSessionValid())
		{
			string[] readPermissions = new string[]{"read_stream","photo_upload","user_photos"};
				string[] writePermissions = new string[] {"publish_actions","publish_stream","read_stream","photo_upload","user_photos"};

				Etcetera.ShowProgressDialog(string.Empty,"Login...");
				JuneFacebook.Get().LoginWithReadPermissions(readPermissions,  (isLoginSuccess)=>
				{
					Etcetera.HideProgressDialog();
					if (isLoginSuccess)
					{

						Etcetera.ShowProgressDialog(string.Empty,"Login...");
						JuneFacebook.Get().ReauthorizeWithPublishPermissions(writePermissions, FacebookSessionDefaultAudience.Everyone, (isWritePermissions)=>
						{
							      Etcetera.HideProgressDialog();
						    if (isWritePermissions)
						    {
						  		JuneFacebook.Get().ShowShareDialogWithURL(strBitlyURL, CallBackHandler);
								
							} 
						    else
						    {
								Etcetera.ShowAlert(string.Empty,"Facebook Login Failed, Please try after sometime.","Ok");
						    }

							

						});
					} 
					else
					{
						Etcetera.ShowAlert(string.Empty,"Facebook Login Failed, Please try after sometime.","Ok");
					}
				});
				
			// The share then happens inside the login callbacks, so the direct share below must
			// not also run.
			return;
		}

		JuneFacebook.Get().ShowShareDialogWithURL(strBitlyURL, CallBackHandler);
		
	}
	private void TwitterButtonTapped( GameObject go )
	{

		if(!JuneTwitter.Get().IsLoggedIn())
		{
			Etcetera.ShowProgressDialog(string.Empty,"Login...");
			JuneTwitter.Get().ShowLoginDialog((isLoginSuccess)=>
			{
				Etcetera.HideProgressDialog();
				if(isLoginSuccess)
				{
					Etcetera.ShowProgressDialog(string.Empty,"Tweeting...");
					// The tweet text and link are fixed; the stored share link is not used for
					// Twitter.
					JuneTwitter.Get().ShowTweetComposer("I need some help with this question of Movie Wall of Fame. #guessthemovie",null,"https://links.example/movie-app",(isTweetSuccess)=>
					{
						Etcetera.HideProgressDialog();
						if(isTweetSuccess)
						{	
							Etcetera.ShowAlert(string.Empty,"Successfully posted on twitter","Ok");
						}
						else
						{
							Etcetera.ShowAlert(string.Empty,"Share on twitter failed.","Ok");
						}
						
					});

				}
				else
				{
					Etcetera.ShowAlert(string.Empty,"Twitter Login Failed, Please try after sometime.","Ok");
				}
			});
		}
		else
		{
			Etcetera.ShowProgressDialog(string.Empty,"Tweeting...");
			JuneTwitter.Get().ShowTweetComposer("I need some help with this question of Movie Wall of Fame. #guessthemovie",null,"https://links.example/movie-app",(isTweetSuccess)=>
			{
				Etcetera.HideProgressDialog();
				if(isTweetSuccess)
				{	
					Etcetera.ShowAlert(string.Empty,"Successfully posted on twitter","Ok");
				}
				else
				{
					Etcetera.ShowAlert(string.Empty,"Share on twitter failed.","Ok");
				}
				
			});
		}
		
	}
	private void ClosedButtonTapped( GameObject go )
	{
		// Closing is blocked while the slide-in runs, so moveDown cannot take over the tween
		// midway.
		if (isMove)
		{
			return;
		}
		StartCoroutine(moveDown());
	}
	
	void CompletionHandler( string error, object result )
	{
		Etcetera.HideProgressDialog();
		if( error != null )
		{
			Util.Log( error);

			Etcetera.ShowAlert(string.Empty,"Share on facebook failed","Ok");
		}
		else
		{
			Prime31.Utils.logObject( result );
			Util.Log("[JuneFacebook]- completionHandler");

			Etcetera.ShowAlert(string.Empty,"Successfully shared on facebook ","Ok");
		}
	}
	
	/// <summary>
	/// Receives the result of the Facebook share dialog, clears the progress dialog and tells the
	/// user the outcome.
	/// </summary>
	void CallBackHandler( bool isSuccess )
	{
		Etcetera.HideProgressDialog();
		if( !isSuccess )
		{
			Etcetera.ShowAlert(string.Empty,"Share on facebook failed","Ok");
		}
		else
		{
			Etcetera.ShowAlert(string.Empty,"Successfully shared on facebook ","Ok");
		}
	}
	
}
