using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Scene-persistent singleton for video ads and the network check.
/// </summary>
public class VedioRewardManager : MonoBehaviour
{
	string VIDEO_ID_IOS = "YOUR_ADMOB_VIDEO_ID_IOS";
	string VIDEO_ID_ANDROID = "YOUR_ADMOB_VIDEO_ID_ANDROID";
	private static VedioRewardManager _instance;
	public static VedioRewardManager Instance
	{
		get { return _instance; }
	}
	InterstitialAd videoAd;

	void Awake ()
	{
		if (_instance != null && _instance != this)
		{
			Destroy (this.gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (this.gameObject);
#if UNITY_IOS
		videoAd = new InterstitialAd (VIDEO_ID_IOS);
#else
		videoAd = new InterstitialAd (VIDEO_ID_ANDROID);
#endif
		videoAd.LoadAd (new AdRequest.Builder ().Build ());
	}

	public static bool InternetStatus ()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Shows a full-screen video when one has loaded, and requests the next.
	/// </summary>
	public void DisplayNonRewardedVideo ()
	{
		if (videoAd.IsLoaded ())
		{
			videoAd.Show ();
		}
		videoAd.LoadAd (new AdRequest.Builder ().Build ());
	}
}
