using System;
using UnityEngine;

/// <summary>
/// Kinds of AdColony video zone.
/// </summary>
public enum ADCVideoZoneType
{
	None,
	Interstitial,
	V4VC
}

/// <summary>
/// Lazy singleton over the AdColony SDK. It configures the SDK once with its rewarded-video
/// (V4VC) zone and plays that zone's videos.
/// </summary>
public class JuneAdColony
{
	private static JuneAdColony _JuneAdColony = null;

	private const string APP_VERSION = "1.0";
	private const string APP_ID = "YOUR_ADCOLONY_APP_ID";

	private ADCVideoZone v4vcZone = new ADCVideoZone("YOUR_ADCOLONY_V4VC_ZONE_ID", ADCVideoZoneType.V4VC);

	public static JuneAdColony getInstance()
	{
		if (_JuneAdColony == null)
		{
			_JuneAdColony = new JuneAdColony();
		}

		return _JuneAdColony;
	}

	private JuneAdColony()
	{
		AdColony.Configure(APP_VERSION, APP_ID, v4vcZone.zoneId);
	}

	public static bool IsV4VCAvailable()
	{
		return AdColony.IsV4VCAvailable(getInstance().v4vcZone.zoneId);
	}

	/// <summary>
	/// Plays a rewarded video; the callback hears whether it was watched to the end.
	/// </summary>
	public void PlayV4VCAd(bool prePopup, bool postPopup, Action<bool> callback)
	{
		Util.Log("[JuneAdColony] PlayV4VCAd " + v4vcZone.zoneId);

		AdColony.ShowV4VC(v4vcZone.zoneId, prePopup, postPopup, callback);
	}
}
