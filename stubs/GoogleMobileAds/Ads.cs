// Stand-in for the Google Mobile Ads SDK (an ad service that can't be had here): ads "load" at once
// and each Show or Hide prints what the player would see; not the SDK's code.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build ()
			{
				return new AdRequest ();
			}
		}
	}

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize ();
	}

	public enum AdPosition
	{
		Bottom,
	}

	public class BannerView
	{
		string adUnitId;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public event EventHandler<EventArgs> OnAdLoaded;

		/// <summary>Loads at once; a loaded banner shows, as the SDK shows it.</summary>
		public void LoadAd (AdRequest request)
		{
			Show ();
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public void Show ()
		{
			Console.WriteLine ("Banner shown: " + adUnitId);
		}

		public void Hide ()
		{
			Console.WriteLine ("Banner hidden: " + adUnitId);
		}
	}

	public class InterstitialAd
	{
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public event EventHandler<EventArgs> OnAdLoaded;

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null)
				OnAdLoaded (this, EventArgs.Empty);
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		/// <summary>Shows the loaded ad once; it must be loaded again for the next show.</summary>
		public void Show ()
		{
			if (!loaded)
				return;
			loaded = false;
			Console.WriteLine ("Full-screen ad shown: " + adUnitId);
		}
	}
}
