/*
 * Tests the promotion flow end to end. A temporary property list of flags, store addresses and
 * tiny images is written to disk. GetLink in the splash scene downloads it into PlayerPrefs, and
 * the later scene components read those prefs to choose banners, icons and links. Each image is
 * sized by its number, so a test tells which image a component showed by reading its texture
 * width. Tests that rely on downloaded prefs call DownloadList before building the scene that
 * reads them, and the rest set PlayerPrefs directly.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EngineStub;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PromotionTests : SceneTest
{
	/// <summary>
	/// Writes a promotion list with every key GetLink copies, and its images, each image as wide as
	/// its number says (banners 11/12, dialog banners 21/22, landscape 51/52, icons 31-37, dialogs
	/// 41-47), and returns the list's address.
	/// </summary>
	static string WritePromotionList(Dictionary<string, string> changes = null)
	{
		// Each call gets a fresh folder named with a GUID, so tests never read each other's
		// images.
		string dir = Path.Combine(Path.GetTempPath(), "promotion-" + System.Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string Image(int width)
		{
			string path = Path.Combine(dir, width + ".png");
			// Only a header is written, and the width goes in as a single byte, so widths above
			// 255 would wrap; every number used here stays below 60.
			var header = new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 0, (byte)width, 0, 0, 0, 1 };
			File.WriteAllBytes(path, header);
			// Returned as a file URI so that GetLink loads it the same way it loads a download.
			return new System.Uri(path).AbsoluteUri;
		}
		// By default banners are not swapped, and icons and the promotion banner are allowed;
		// tests override these through changes.
		var list = new Dictionary<string, string> { ["SwapBanners"] = "NO", ["CanshowPromotionIcons"] = "YES", ["CanShowPromotionBanner"] = "YES" };
		for (int n = 1; n <= 2; n++)
		{
			// For example, n = 2 gives bottom banner 2 a 12-wide image, dialog banner 2 a 22-wide
			// one and landscape banner 2 a 52-wide one.
			list["PortraitBottomBanner" + n + "ImageUrl"] = Image(10 + n);
			list["PortraitDialgueBanner" + n + "ImageUrl"] = Image(20 + n);
			list["LandScapeBanner" + n + "ImageUrl"] = Image(50 + n);
			list["Banner" + n + "StoreUrl"] = "market://banner" + n;
		}
		for (int n = 1; n <= 7; n++)
		{
			list["Image" + n + "Url"] = Image(30 + n);
			list["Dialog" + n + "BannerImageUrl"] = Image(40 + n);
			list["Dialog" + n + "BannerStoreUrl"] = "market://game" + n;
		}
		// Changes are applied after every default, so they replace defaults or add new keys.
		foreach (var change in changes ?? new Dictionary<string, string>()) list[change.Key] = change.Value;
		// Builds a dict of alternating key and string elements in the dictionary's enumeration
		// order, with values inserted as they are.
		string xml = "<plist version=\"1.0\">\n<dict>\n" + string.Concat(list.Select(e => "\t<key>" + e.Key + "</key>\n\t<string>" + e.Value + "</string>\n")) + "</dict>\n</plist>\n";
		string file = Path.Combine(dir, "list.xml");
		File.WriteAllText(file, xml);
		return new System.Uri(file).AbsoluteUri;
	}

	/// <summary>The splash scene's GetLink downloads the list, as at the start.</summary>
	static void DownloadList(string url)
	{
		// The static fields are set before the scene is built, so GetLink reads them when it
		// starts.
		GetLink.mainServerUrl = url;
		GetLink.ResolutionTypeName = ResolutionType.Portrait;
		Scene(0, () => Make("GetLink", components: typeof(GetLink)));
		// A short run lets the download finish, because callers read PlayerPrefs right after this
		// returns.
		Host.Run(0.1f);
	}

	/// <summary>
	/// The width identifies which generated image a component is showing.
	/// </summary>
	static int Width(Image image) => image.overrideSprite.texture.width;

	[Fact]
	public void GetLinkCopiesTheListsFlagsAndAddressesForItsResolution()
	{
		DownloadList(WritePromotionList(new Dictionary<string, string> { ["SwapBanners"] = "YES" }));
		Assert.Equal("YES", PlayerPrefs.GetString("SwapBanners"));
		Assert.Equal("YES", PlayerPrefs.GetString("CanshowPromotionIcons"));
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.EndsWith("12.png", PlayerPrefs.GetString("PortraitBottomBanner2ImageUrl"));
		Assert.EndsWith("22.png", PlayerPrefs.GetString("PortraitDialgueBanner2ImageUrl"));
		// Under Portrait, landscape keys are not copied at all.
		Assert.False(PlayerPrefs.HasKey("LandScapeBanner1ImageUrl"));
		Assert.Equal("market://banner2", PlayerPrefs.GetString("Banner2StoreUrl"));
		Assert.EndsWith("37.png", PlayerPrefs.GetString("Image7Url"));
		Assert.EndsWith("47.png", PlayerPrefs.GetString("Dialog7BannerImageUrl"));
		Assert.Equal("market://game7", PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
	}

	[Fact]
	public void GetLinkLeavesTheFlagsNoOnADownloadError()
	{
		// The flags start as YES, so the test shows that the error path resets them.
		foreach (string flag in new[] { "SwapBanners", "CanshowPromotionIcons", "CanShowPromotionBanner" }) PlayerPrefs.SetString(flag, "YES");
		DownloadList(new System.Uri(Path.Combine(Path.GetTempPath(), "no-such-promotion-list.xml")).AbsoluteUri);
		Assert.Equal("NO", PlayerPrefs.GetString("SwapBanners"));
		Assert.Equal("NO", PlayerPrefs.GetString("CanshowPromotionIcons"));
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		// No address keys are copied when the download fails.
		Assert.False(PlayerPrefs.HasKey("Image1Url"));
	}

	/// <summary>
	/// Builds scene 1 with a CheckLink whose more-games object starts inactive, and returns the
	/// component for assertions.
	/// </summary>
	static CheckLink CheckLinksScene()
	{
		CheckLink check = null;
		Scene(1, () =>
		{
			check = Make("Check Links").AddComponent<CheckLink>();
			(check.moreGames, check.promotionBanner) = (Make("more games"), Make("promotion banner"));
			check.moreGames.SetActive(false);
		});
		return check;
	}

	[Fact]
	public void CheckLinkShowsThePromotionBannerOrElseTheAdBanner()
	{
		DownloadList(WritePromotionList());
		// The ad banner is requested before CheckLink runs, so bannerShown reports whether
		// CheckLink showed it.
		AdMob.RequestBanner();
		CheckLink check = CheckLinksScene();
		check.promotionBanner.SetActive(false);
		// After just over one second the ad banner is hidden and more games is shown, but the
		// promotion banner is not; it appears one second later.
		Host.Run(1.1f);
		Assert.False(AdMob.bannerShown);
		Assert.False(check.promotionBanner.activeSelf);
		Assert.True(check.moreGames.activeSelf);
		Host.Run(1f);
		Assert.True(check.promotionBanner.activeSelf);

		// With the flag off, a rebuilt scene shows the ad banner instead of the promotion banner.
		PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
		check = CheckLinksScene();
		Host.Run(1.1f);
		Assert.True(AdMob.bannerShown);
		Assert.False(check.promotionBanner.activeSelf);
	}

	[Fact]
	public void CheckLinkDoesNothingOnceAdsAreRemoved()
	{
		PlayerPrefs.SetString("CanShowPromotionBanner", "NO");
		PlayerPrefs.SetString("CanshowPromotionIcons", "YES");
		// With RemoveAds set, CheckLink leaves the banner, the ad banner and more games unchanged,
		// even though icons are allowed.
		PlayerPrefs.SetInt("RemoveAds", 1);
		CheckLink check = CheckLinksScene();
		Host.Run(2.1f);
		Assert.False(AdMob.bannerShown);
		Assert.True(check.promotionBanner.activeSelf);
		Assert.False(check.moreGames.activeSelf);
	}

	[Fact]
	public void MoreGamesBannerSkipsThisAppsSlotSwapsBannersAndOpensTheShownBanner()
	{
		// Banner 1 points at this app's own store id, so MoreGamesBanner skips it and, with
		// SwapBanners on, shows banner 2.
		DownloadList(WritePromotionList(new Dictionary<string, string> { ["SwapBanners"] = "YES", ["Banner1StoreUrl"] = AdsIds.appId }));
		MoreGamesBanner banner = null;
		CheckLink check = CheckLinksScene();
		Host.Build(() =>
		{
			banner = Make("more games banner").AddComponent<MoreGamesBanner>();
			banner.bottomBannerImage = Make("bottom", components: typeof(Image)).GetComponent<Image>();
			banner.dialogBannerImage = Make("dialog", components: typeof(Image)).GetComponent<Image>();
		});
		// One step runs the banner's start.
		Host.Step();
		// Widths 12 and 22 are banner 2's bottom image and dialog image.
		Assert.Equal(12, Width(banner.bottomBannerImage));
		Assert.Equal(22, Width(banner.dialogBannerImage));
		banner.Clicked();
		Assert.Equal("market://banner2", Application.openedURL);

		// At 40 seconds the promotion banner is switched off and the ad banner is shown. Fifty
		// seconds later it is switched back on, and CheckLink shows it again after another second.
		Host.Run(40.1f);
		Assert.Equal("NO", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.True(AdMob.bannerShown);
		Assert.False(check.promotionBanner.activeSelf);
		Host.Run(50f);
		Assert.Equal("YES", PlayerPrefs.GetString("CanShowPromotionBanner"));
		Assert.False(AdMob.bannerShown);
		Host.Run(1.1f);
		Assert.True(check.promotionBanner.activeSelf);
	}

	[Fact]
	public void MoreGamesForMenuChangesItsIconEveryTwelveSecondsWithTheSpareForThisApp()
	{
		// Dialog 3 points at this app, so its slot must not be shown.
		DownloadList(WritePromotionList(new Dictionary<string, string> { ["Dialog3BannerStoreUrl"] = AdsIds.appId }));
		Image icon = null;
		Scene(1, () =>
		{
			icon = Make("icon", components: typeof(Image)).GetComponent<Image>();
			Make("more games menu").AddComponent<MoreGamesForMenu>().promotionImage = icon.gameObject;
		});
		Host.Step();
		Assert.Equal(31, Width(icon));
		// The icon stays 31 until twelve seconds pass; 11.8 + 0.3 = 12.1 crosses into 32.
		Host.Run(11.8f);
		Assert.Equal(31, Width(icon));
		Host.Run(0.3f);
		Assert.Equal(32, Width(icon));
		// Twelve more seconds would reach slot 3, which belongs to this app, so the spare image 37
		// is shown instead.
		Host.Run(12f);
		Assert.Equal(37, Width(icon));
	}

	[Fact]
	public void DialogueBannersShowTheirBannerAndOpenItsLink()
	{
		DownloadList(WritePromotionList(new Dictionary<string, string> { ["Dialog3BannerStoreUrl"] = AdsIds.appId }));
		var banners = new DialogueBanners[2];
		Scene(1, () =>
		{
			for (int i = 0; i < 2; i++)
			{
				// Items 2 and 3: item 3 is this app's slot, so it shows dialog image 47 and opens
				// game 7.
				banners[i] = Make("dialog banner" + i, components: typeof(Image)).AddComponent<DialogueBanners>();
				(banners[i].itemNumber, banners[i].myBanner) = (2 + i, banners[i].GetComponent<Image>());
			}
		});
		Host.Run(0.1f);
		Assert.Equal(42, Width(banners[0].myBanner));
		Assert.Equal(47, Width(banners[1].myBanner));
		banners[0].ImageClicked();
		Assert.Equal("market://game2", Application.openedURL);
		banners[1].ImageClicked();
		Assert.Equal("market://game7", Application.openedURL);
	}

	[Theory]
	[InlineData("YES")]
	[InlineData("NO")]
	public void AdDialogLocksTheButtonsAndHidesTheBannerThenTheReverse(string promotionBanner)
	{
		// Runs once with the promotion banner allowed and once with it not allowed.
		PlayerPrefs.SetString("CanShowPromotionBanner", promotionBanner);
		AdDialogHandler handler = null;
		GameObject adsButton = null, close = null;
		Scene(1, () =>
		{
			handler = Make("ad dialog handler").AddComponent<AdDialogHandler>();
			handler.mainBanner = Make("main banner");
			handler.adDialog = Make("ad dialog");
			GameObject panel = Make("panel", 0, 0, handler.adDialog.transform);
			handler.adDialog.SetActive(false);
			// The ads button sits at 3,3, while close sits at the origin inside the dialog panel.
			adsButton = Make("ads", 3, 3, null, typeof(ClickedDetactorAds));
			(adsButton.GetComponent<ClickedDetactorAds>().TragetObject, adsButton.GetComponent<ClickedDetactorAds>().SendMessageToTraget) = (handler.gameObject, "ShowAdDialogHelper");
			close = Make("close", 0, 0, panel.transform, typeof(ClickedDetactorAds));
			(close.GetComponent<ClickedDetactorAds>().TragetObject, close.GetComponent<ClickedDetactorAds>().SendMessageToTraget) = (handler.gameObject, "HideAdDialogHelper");
			handler.Buttons = new[] { adsButton };
		});
		AdMob.RequestBanner();
		// Close is inside the inactive dialog, so tapping the origin before the dialog opens must
		// do nothing.
		Host.Tap(0, 0);
		Assert.False(handler.adDialog.activeSelf);
		Tap(adsButton);
		// Right after the tap, both the collider and the detector are off, so a second tap has no
		// effect.
		Assert.False(adsButton.GetComponent<BoxCollider2D>().enabled || adsButton.GetComponent<ClickedDetactorAds>().enabled);
		Host.Run(1.1f);
		Assert.True(handler.adDialog.activeSelf);
		// When the promotion banner is allowed, the main banner is hidden and the ad banner is
		// shown; otherwise it is the reverse.
		Assert.Equal(promotionBanner != "YES", handler.mainBanner.activeSelf);
		Assert.Equal(promotionBanner == "YES", AdMob.bannerShown);

		Tap(close);
		Assert.True(adsButton.GetComponent<BoxCollider2D>().enabled && adsButton.GetComponent<ClickedDetactorAds>().enabled);
		// After about half a second the panel's scale has reached zero on x and y, and the dialog
		// is closed with both banners back.
		Host.Run(0.6f);
		Assert.Equal(new Vector3(0, 0, 1), close.transform.parent.localScale);
		Assert.False(handler.adDialog.activeSelf);
		Assert.True(handler.mainBanner.activeSelf);
		Assert.True(AdMob.bannerShown);
	}

	[Fact]
	public void OneAdsCopyIsKeptAcrossScenesAndHidesItsBannerBaseAndTopGames()
	{
		WatchVideo.ForMainMenuAdsData = true;
		var copies = new List<GameObject>();
		Host.OnScene(1, () =>
		{
			GameObject ads = Make("ads");
			var keep = ads.AddComponent<DontDestroyObjectOnLoad>();
			(keep.TopGames, keep.BannerBase) = (Make("top games", 0, 0, ads.transform), Make("banner base", 0, 0, ads.transform));
			copies.Add(ads);
		});
		Scene(2, () =>
		{
			GameObject other = Make("other scene object", components: typeof(ActiveThisInScene));
			other.GetComponent<ActiveThisInScene>().TopGames = Make("scene top games");
		});
		// Loading scene 1 twice creates a second ads object; only the first is kept and the
		// duplicate is destroyed.
		Host.LoadScene(1);
		Host.Step();
		Host.LoadScene(1);
		Host.Step();
		Assert.Equal(2, copies.Count);
		// Unity objects compare as false once they are destroyed.
		Assert.True(copies[0]);
		Assert.False(copies[1]);
		// These static calls act on the kept copy, whose children are top games at index 0 and
		// banner base at index 1.
		DontDestroyObjectOnLoad.DestroyBannerBase();
		DontDestroyObjectOnLoad.DestroyTopGames();
		Assert.False(copies[0].transform.GetChild(0).gameObject.activeSelf);
		Assert.False(copies[0].transform.GetChild(1).gameObject.activeSelf);

		Host.LoadScene(2);
		// The object is found before the step, while it is still active, because GameObject.Find
		// skips inactive objects and ActiveThisInScene hides it during the step.
		GameObject topGames = GameObject.Find("scene top games");
		Host.Step();
		Assert.False(topGames.activeSelf);
	}
}
