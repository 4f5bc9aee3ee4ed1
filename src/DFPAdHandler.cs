/*
 * Loads and shows one interstitial ad through the Google Mobile Ads plugin, keeping a single
 * current ad object and a static Instance pointer to this component. Start fetches the first ad.
 * ShowInterstitial stores the caller's callback and then either shows the loaded ad or asks for a
 * new one. The callback runs after the ad closes, once the next request has begun, or when the
 * current ad fails to load. Each request adds a targeting extra for every listed app whose package
 * is not found on the device. Android-only helpers read a tablet resource flag and report a
 * conversion id through Java calls.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
using System;

public class DFPAdHandler : MonoBehaviour
{
	/// <summary>
	/// Ad unit used by Start and by the public parameterless RequestInterstitial.
	/// </summary>
	public const string AD_UNIT_ID_PHONE = "/00000000/YOUR_AD_UNIT_ID";

	private InterstitialAd interstitial;

	/// <summary>
	/// Assigned in both Awake and Start, so it holds whichever component ran those last.
	/// </summary>
	public static DFPAdHandler Instance;

	/// <summary>
	/// Set by ShowInterstitial and run by the closed and failed-to-load handlers; nothing clears it
	/// after it runs, so a later close or failure of the current ad runs it again.
	/// </summary>
	private Action callback;

	private void Awake()
	{
		Instance = this;
	}
	
	void Start ()
	{
		Instance = this;
		RequestInterstitial (AD_UNIT_ID_PHONE);
	}
	public void RequestInterstitial()
	{
		RequestInterstitial (AD_UNIT_ID_PHONE);
	}
	private void RequestInterstitial (string adUnitId)
	{
		Util.Log("[DFPAdHandler] RequestInterstitial  " + adUnitId);
		// Each request builds a new ad object and destroys the one it replaces. Handlers are
		// attached before LoadAd so that a fast load or failure still reaches them.
		if(interstitial!=null)
		{
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(adUnitId);
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(createAdRequest ());
		Util.Log(string.Format("RequestInterstitial : Fetching {0}", adUnitId));
		Util.Log(string.Format("RequestInterstitial ->interstitial : " + interstitial));
		
	}

	/// <summary>
	/// Each entry of AdHandler.listApps whose APP_PACKAGE Util.IsAppInstalled reports as missing
	/// adds an extra keyed by its APP_CODE with value APP_NOT_INSTALL. For example, three listed
	/// apps with one installed give two extras. The tablet check only feeds the log.
	/// </summary>
	private AdRequest createAdRequest ()
	{
		Util.Log("[DFPAdHandler] createAdRequest 0123456789ABCDEF0123456789ABCDEF");
		bool isTablet = CheckIfTab();
		Util.Log("IsTablet = " + isTablet);
		
		AdRequest.Builder adRequestBuilder = new AdRequest.Builder().AddTestDevice("SIMULATOR");
		
		Util.Log("AdHandler.listApps.Count : " + AdHandler.listApps.Count);
		foreach (System.Collections.Generic.IDictionary<string,System.Object> _arrayApp in AdHandler.listApps)
		{
			Util.Log(_arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_CODE]);
			Util.Log(_arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_NAME]);
			Util.Log(_arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_PACKAGE]);
			Util.Log(_arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_URLSCHEME]);
			
			// Concatenation turns the object value into a string, and a null value gives an empty
			// string instead of an exception.
			string packageName = "" + _arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_PACKAGE];
			bool status = Util.IsAppInstalled(packageName);
			
			if (!status) {
				adRequestBuilder.AddExtra("" + _arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_CODE], AdHandler.AD_INSTALL_SNIFFER_Fields.APP_NOT_INSTALL);
				Util.Log(" ADDED to AddExtra : " + _arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_NAME]);
				Util.Log(" ADDED to AddExtra APP_CODE : " + _arrayApp[AdHandler.AD_INSTALL_SNIFFER_Fields.APP_CODE]);
				Util.Log(" ADDED to AddExtra APP_NOT_INSTALL : 0");
			}
		}

		Util.Log("RequestBuilder : " + adRequestBuilder);
		return adRequestBuilder.Build();
	}

	/// <summary>
	/// The callback is stored before the check so both paths can reach it. After a show it runs on
	/// close. With nothing loaded it runs only if the replacement request fails.
	/// </summary>
	public void ShowInterstitial(Action action)
	{
		callback = action;
		
		Util.Log("[DFPAdHandler] ShowStartInterstitial > interstitial :" + interstitial);
		if(interstitial!=null && interstitial.IsLoaded())
		{
			Util.Log("[DFPAdHandler] ShowStartInterstitial: IsLoaded");

			interstitial.Show();
		}
		else
		{
			//if not loaded just create a new one
			RequestInterstitial();
			Util.Log("[DFPAdHandler] ShowStartInterstitial: NotLoaded");
		}
	}

	/// <summary>
	/// Looks up a boolean resource named isTablet in the app's own package. Any Java exception,
	/// such as that resource being absent, gives false, and other platforms return false without
	/// any call.
	/// </summary>
	private bool CheckIfTab()
	{
		bool isTablet = false;
		try
		{
			if( Application.platform == RuntimePlatform.Android)
			{
				// Each using block releases its Java reference when the lookup ends.
				using( AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
				{
					using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") )
					{
						using( AndroidJavaObject resources = obj_Activity.Call<AndroidJavaObject>("getResources") )
						{
							string packageName = obj_Activity.Call<string>("getPackageName");
							int keyId = resources.Call<int>("getIdentifier", "isTablet", "bool", packageName);
							isTablet = resources.Call<bool>("getBoolean", keyId) ;
							Util.Log("keyId "+keyId);
							Util.Log("isTablet "+isTablet);//this will return if it is a tablet or not
							
						}
					}
				}
			}
		}
		catch (Exception err)
		{
			isTablet = false;
			Util.Log("[DFPHandler] CheckIfTab ERROR: " + err.Message);
		}
		return isTablet;
	}

	#region Interstitial Event Handlers	
	public void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		Util.Log("HandleInterstitialLoaded event received.");
	}

	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		Util.Log("[DFPAdHandler] HandleInterstitialFailedToLoad: Failed: " + args.Message);
		// A replaced ad was destroyed with its request; only the current one's failure counts.
		if(sender!=interstitial)
		{
			return;
		}
		if(interstitial!=null)
		{
			interstitial.Destroy();
		}
		if(callback!=null)
		{
			callback();
		}
	}
	
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		Util.Log("[DFPAdHandler] HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing(object sender, EventArgs args)
	{
		Util.Log("HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		Util.Log("HandleInterstitialClosed event received");
		
		if(interstitial!=null)
		{
			interstitial.Destroy();
		}
		// A shown ad is spent, so the next one loads for the next show.
		RequestInterstitial();
		// Runs after the next request has started, so a show made from the callback may find that
		// ad not yet loaded and start yet another request.
		if(callback!=null)
		{
			callback();
		}
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
		Util.Log("HandleInterstitialLeftApplication event received");
	}

	#endregion
	
	/// <summary>
	/// Android only: passes the current activity and the given id to the static
	/// reportWithConversionId of DoubleClickConversionReporter. Any exception, including the class
	/// not being found, is caught and logged.
	/// </summary>
	private void TrackConversionId(string trackingId)
	{
		if( Application.platform == RuntimePlatform.Android)
		{
			try
			{
				using( AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer") )
				{
					using( AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity") )
					{
						using( AndroidJavaClass cls_Intent = new AndroidJavaClass("com.google.ads.conversiontracking.DoubleClickConversionReporter") )
						{
							if(cls_Intent!=null)
							{
								cls_Intent.CallStatic("reportWithConversionId", obj_Activity, trackingId, null, null, false);
								Util.Log("[GoogleMobileAds] CheckIfAndroidAppIsInstalled, reportWithConversionId: "+trackingId);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Util.Log("[GoogleMobileAds] CheckIfAndroidAppIsInstalled: "+e.Message);
			}
		}
	}
}
