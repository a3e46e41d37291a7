/*
 * Manager tests that load singleton managers into an empty scene and judge them by what they
 * print, with answers to dialog prompts fed through standard input. The Ads helper sets four ad
 * flags on WebManager's game data before AdsManager loads, so flags set there decide what appears
 * at startup and flags changed later decide what later calls show. Review tests walk the rating
 * dialog through console answers, and cross-promo tests check when the promotion image panel is
 * shown.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class ManagerTests : SceneTest
{
	static GameData Ads (int chartboost, int leadbolt, int admobFullScreen, int admobBanner)
	{
		// The remove-ads button is created here so RemoveAds has an object to remove.
		Load<DataManager> ("DataManager", d => d.removeBtn = new GameObject ("RemoveAdsButton"));
		GameData flags = Load<WebManager> ("WebManager").CurrentGameData;
		flags.Chartboost = chartboost;
		flags.Leadbolt = leadbolt;
		flags.AdmobFullScreen = admobFullScreen;
		flags.AdmobBanner = admobBanner;
		// Flags are set before AdsManager loads, since a flagged banner is already shown during
		// startup, as the first test captures.
		Load<VedioRewardManager> ("VedioRewardManager");
		Load<AdsManager> ("AdsManager");
		return flags;
	}

	[Fact]
	public void Ads_RequestedAtStartAndShownWhenFlagged ()
	{
		Assert.Contains ("Banner shown", Output (() => Ads (1, 1, 1, 1)));
		Assert.Contains ("Banner shown", Output (AdsManager.Instance.DisplayBannerAds));
		Assert.Contains ("Banner hidden", Output (AdsManager.Instance.HideBannner));
		string ads = Output (AdsManager.Instance.ShowFullScreenAds);
		Assert.Contains ("Chartboost", ads);
		Assert.Contains ("Full-screen ad shown: YOUR_ADMOB_VIDEO_ID_ANDROID", ads);
		Assert.Contains ("Full-screen ad shown: YOUR_ADMOB_FULLSCREEN_ID_ANDROID", ads);
	}

	[Fact]
	public void Ads_EachFlagRunsOnlyItsOwnPathAndASecondManagerGoes ()
	{
		GameData flags = Ads (0, 0, 0, 0);
		Assert.DoesNotContain ("Banner shown", Output (AdsManager.Instance.DisplayBannerAds));
		// With every flag at zero, a full-screen request prints nothing at all.
		Assert.Equal ("", Output (AdsManager.Instance.ShowFullScreenAds));
		flags.Chartboost = 1;
		// Each flag drives one path: Chartboost alone shows no AdMob full-screen ad, Leadbolt
		// alone shows the video unit, and AdmobFullScreen alone the full-screen unit.
		Assert.DoesNotContain ("Full-screen", Output (AdsManager.Instance.ShowFullScreenAds));
		flags.Chartboost = 0;
		flags.Leadbolt = 1;
		Assert.Contains ("shown: YOUR_ADMOB_VIDEO_ID_ANDROID", Output (AdsManager.Instance.ShowFullScreenAds));
		flags.Leadbolt = 0;
		flags.AdmobFullScreen = 1;
		Assert.Contains ("shown: YOUR_ADMOB_FULLSCREEN_ID_ANDROID", Output (AdsManager.Instance.ShowFullScreenAds));
		// A second request shows the full-screen unit again.
		Assert.Contains ("shown: YOUR_ADMOB_FULLSCREEN_ID_ANDROID", Output (AdsManager.Instance.ShowFullScreenAds));

		AdsManager first = AdsManager.Instance;
		AdsManager copy = null;
		// A second AdsManager is destroyed without printing any banner, and the first stays the
		// instance.
		Assert.DoesNotContain ("Banner", Output (() => copy = Load<AdsManager> ("AdsManager")));
		Assert.False (copy);
		Assert.Same (first, AdsManager.Instance);
	}

	[Fact]
	public void RemoveAds_HidesTheButtonAndEveryAdAfterwards ()
	{
		Ads (1, 1, 1, 1);
		DataManager.Instance.RemoveAds ();
		Assert.Equal (1, DataManager.Instance.IsAdsPurchased);
		Assert.False (GameObject.Find ("RemoveAdsButton"));
		string ads = Output (() => { AdsManager.Instance.DisplayBannerAds (); AdsManager.Instance.ShowFullScreenAds (); });
		Assert.DoesNotContain ("shown", ads);
		Assert.DoesNotContain ("Chartboost", ads);
		// The load notice is stripped so the check sees only that the banner is hidden as
		// InitAdmob's last action once ads are purchased.
		Assert.EndsWith ("Banner hidden: YOUR_ADMOB_BANNER_ID_ANDROID", Output (AdsManager.Instance.InitAdmob).Replace ("OnAdLoaded event received.", "").Trim ());
	}

	static DialogManager Review (int islive)
	{
		// Item 6 is selected so an accepted review has an item to unlock, through the character
		// selection screen loaded below.
		Load<DataManager> ("DataManager", d => d.SelectedItem = 6);
		Load<WebManager> ("WebManager").CurrentGameData.Islive = islive;
		Load<CharacterSelectionController> ("Character_Selection_Screen");
		return Load<DialogManager> ("DialogManager");
	}

	[Fact]
	public void Review_YesYesOpensTheStoreAndUnlocksTheItemOnce ()
	{
		DialogManager dialogs = Review (1);
		// Each line of input answers one prompt; two "Yes" answers lead to the store page.
		string seen = Output (dialogs.ShowDialogBoxOnGameOver, "Yes\nYes\n");
		Assert.Contains ("Opening https://play.google.com/store/apps/details", seen);
		Assert.Equal (1, dialogs.IsReviewPlaced);
		Assert.Equal (0, dialogs.ReviewProcessCanceled);
		Assert.True (DataManager.Instance.GetCharacter ("Character6"));
		// Once a review is placed the game-over dialog asks nothing more.
		Assert.Equal ("", Output (dialogs.ShowDialogBoxOnGameOver, "Yes\nYes\n"));
	}

	[Theory]
	[InlineData ("Yes\nNO\nClose\n")]
	[InlineData ("No\nGreat game\nSend\nClose\n")]
	[InlineData ("Maybe\nNo\n\nsend\nSend\nClose\n")]
	public void Review_DeclinedOrSuggestedEndsWithThanks (string answers)
	{
		DialogManager dialogs = Review (1);
		string seen = Output (dialogs.DisplayLikeGameDialogs, answers);
		Assert.Contains ("Thanks", seen);
		Assert.DoesNotContain ("Opening", seen);
		Assert.Equal (1, dialogs.IsReviewPlaced);
		Assert.Equal (1, dialogs.ReviewProcessCanceled);
		Assert.False (DataManager.Instance.GetCharacter ("Character6"));
	}

	[Fact]
	public void Review_NotAskedWhenNotLive ()
	{
		Assert.Equal ("", Output (Review (0).ShowDialogBoxOnGameOver, "Yes\nYes\n"));
	}

	static Image CrossPromo (string imagePath)
	{
		Load<CrossPromotionManager> ("CrossPromotionManager", c => c.crossPromotionInfo.LandscapeImagePath = imagePath);
		Image image = Load<Image> ("CrossPromo");
		// The panel starts hidden so that only the manager can make it visible.
		image.gameObject.SetActive (false);
		Load<GameManager> ("GameManager", g => { g.panelCrossPromo = image.gameObject; g.crossPromoImage = image; });
		Frames (1);
		return image;
	}

	[Fact]
	public void CrossPromo_ShowsTheImageAtItsSize ()
	{
		string path = Path.GetTempFileName ();
		File.WriteAllBytes (path, new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52, 0, 0, 1, 0, 0, 0, 0, 90 });
		Image image = CrossPromo (path);
		Assert.True (image.gameObject.activeSelf);
		// The sprite's size comes from the written file, not from anything the test sets.
		Assert.Equal (256f, image.sprite.rect.width);
		Assert.Equal (90f, image.sprite.rect.height);
	}

	[Theory]
	[InlineData (false, true)]
	[InlineData (true, false)]
	public void CrossPromo_NothingOfflineOrWithoutAPath (bool withPath, bool online)
	{
		// One case has no image path while online, the other a path while offline; neither shows
		// the panel, and GameManager still exists.
		Application.internetReachability = online ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.NotReachable;
		Assert.False (CrossPromo (withPath ? Path.GetTempFileName () : null).gameObject.activeSelf);
		Assert.True (GameManager.Instance);
	}
}
