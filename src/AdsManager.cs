using UnityEngine;
using GoogleMobileAds.Api;


/// <summary>
/// Scene-persistent singleton: the first instance survives scene loads and owns the single banner
/// and interstitial; later copies destroy themselves.
/// </summary>
public class AdsManager : MonoBehaviour {
	
	//Banner Keys
	string BANNER_ID_IOS= "YOUR_ADMOB_BANNER_ID_IOS";
	string FULLSCREEN_ID_IOS = "YOUR_ADMOB_FULLSCREEN_ID_IOS";
	string BANNER_ID_ANDROID= "YOUR_ADMOB_BANNER_ID_ANDROID";
	string FULLSCREEN_ID_ANDROID = "YOUR_ADMOB_FULLSCREEN_ID_ANDROID";
	public static AdsManager Instance { get; private set; }
	BannerView bannerView;
	InterstitialAd interstitial;
	private static bool instanceFound = false;
	int gameCount = 0;
	bool isFirstTIme = true;

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake(){
		// The static flag, not Instance, decides this, so a copy placed in a later scene is
		// destroyed before it can create a second set of ads.
		if(instanceFound)
		{
			Destroy(gameObject);
			return;
		}
		instanceFound =true;
		DontDestroyOnLoad(this);
		if(Instance == null)
		{
			Instance = this;
		}
		InitAdmob ();
		InitChartboost ();
	}
	
	void Update(){
	
	}

	/// <summary>
	/// Raises the enable event.
	/// </summary>
	void OnEnable(){
		SubscribedEvents ();
	}

	/// <summary>
	/// Raises the disable event.
	/// </summary>
	void OnDisable()
	{
		UnSubscribedEvents ();
	}

	/// <summary>
	/// Inits the admob.
	/// </summary>
	public void InitAdmob()
	{
		 // The banner is requested as soon as the manager starts; HandleOnAdLoaded hides it once
		 // it loads if ads were bought.
#if UNITY_IOS
		 string bannerId = BANNER_ID_IOS, fullscreenId = FULLSCREEN_ID_IOS;
#else
		 string bannerId = BANNER_ID_ANDROID, fullscreenId = FULLSCREEN_ID_ANDROID;
#endif
		 bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Bottom);
		bannerView.OnAdLoaded += HandleOnAdLoaded;
		AdRequest request = new AdRequest.Builder().Build();
		        bannerView.LoadAd(request);
		//Interstitial
		interstitial = new InterstitialAd(fullscreenId);
		interstitial.OnAdLoaded +=HandleFullScreenOnAdLoaded;

		{
			           AdRequest fullscreenRequest = new AdRequest.Builder().Build();
			interstitial.LoadAd(fullscreenRequest);
		}


	}

	/// <summary>
	/// Inits the chartboost.
	/// </summary>
	public void InitChartboost()
	{
		Debug.Log ("  ChartBoost Init  ");
	}
	/// <summary>
	/// Shows the full screen ads.
	/// </summary>
	public void ShowFullScreenAds()
	{
		if(Instance!=null)
		{
			// IsAdsPurchased 0 means not bought; any other value skips every full-screen path.
			if(DataManager.Instance.IsAdsPurchased==0)
			{
				// The server flags are checked independently, so with several set to 1 a single
				// call runs more than one full-screen path.
				if(WebManager.Instance.CurrentGameData.Chartboost==1)
				{
				Debug.Log ("------ Chartboost ----- ");
				}
				if(WebManager.Instance.CurrentGameData.Leadbolt==1)
				{
					VedioRewardManager.Instance.DisplayNonRewardedVideo();
				}
				if(WebManager.Instance.CurrentGameData.AdmobFullScreen == 1)
				{
					ShowIntertitial();
				}
			}
		}
		
	}

	/// <summary>
	/// Displays the banner.
	/// </summary>
	public void DisplayBannerAds()
	{
		Debug.Log(" Bannners ads ");
		// All three must hold; a purchase or a server flag other than 1 leaves the banner in its
		// current state.
		if(DataManager.Instance.IsAdsPurchased==0 && WebManager.Instance.CurrentGameData.AdmobBanner==1 && bannerView!=null)
		{
		bannerView.Show ();
		}
		
	}
	/// <summary>
	/// Hides the bannner.
	/// </summary>
	public void HideBannner()
	{
	
		if(bannerView!=null)
		{
			bannerView.Hide ();
		}
	}
	/// <summary>
	/// Handles the on ad loaded.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	public void HandleOnAdLoaded(object sender, System.EventArgs args)
	{
		print ("OnAdLoaded event received.");

		// Covers a banner that finishes loading after the purchase flag was set.
		if(DataManager.Instance.IsAdsPurchased==1)
		{
			if(bannerView!=null)
			   bannerView.Hide ();
		}
		
	}

	/// <summary>
	/// Handles the full screen on ad loaded.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="args">Arguments.</param>
	public void HandleFullScreenOnAdLoaded(object sender, System.EventArgs args)
	{
		print ("OnAdLoaded event received.");
		
	}



	/// <summary>
	/// Subscribeds the events.
	/// </summary>
	public void SubscribedEvents()
	{

	}

	/// <summary>
	/// Unsubs the event.
	/// </summary>
	public void UnSubscribedEvents()
	{

	}

	/// <summary>
	/// Adns the view did receive ad event.
	/// </summary>
	private void adViewDidReceiveAdEvent()
	{
		Debug.Log ("adViewDidReceiveAdEvent");
	}

	/// <summary>
	/// Interstitials the did receive ad event.
	/// </summary>
	private void interstitialDidReceiveAdEvent()
	{
		Debug.Log ("interstitialDidReceiveAdEvent");
	}

	/// <summary>
	/// Ons the interstitial event.
	/// </summary>
	/// <param name="eventName">Event name.</param>
	/// <param name="msg">Message.</param>
	private void onInterstitialEvent (string eventName,string msg)
	{
	}
	#region Interstitial

	/// <summary>
	/// Requests the banner I os.
	/// </summary>
	public void RequestBannerIOS(){
	}

	/// <summary>
	/// Requests the interstitial.
	/// </summary>
	private void RequestInterstitial()
	{

	}

			 public  AdRequest GetAdRequest()
			{
	
				return new AdRequest.Builder().Build();
			}
	
		void ShowIntertitial()
		{
			// Showing consumes the loaded ad, so a new one is requested at once for the next call.
			// If nothing has loaded yet, this call shows nothing and only requests again.
			if(interstitial.IsLoaded())
			{
				// Handle the interstitial loaded successfully case.
	                 interstitial.Show();
					interstitial.LoadAd(GetAdRequest());
			}
			else{
				interstitial.LoadAd(GetAdRequest());
			}

		}
	#endregion

}
