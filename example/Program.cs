// The start: the host's part and no more. It creates scene 0's objects as the scene would hold
// them, drives the frame loop until the splash has opened MainPage, and prints what the game logs.
using EngineStub;
using UnityEngine;

Host.Reset();
Host.OnScene(0, () =>
{
	new GameObject("splash").AddComponent<splashScript>();
	new GameObject("BgSound").AddComponent<BgSoundScript>();
	new GameObject("GetLink").AddComponent<GetLink>();
});
Host.LoadScene(0);
Host.Run(0.1f);
Debug.Log("unlock " + PlayerPrefs.GetInt("unlock") + ", level " + PlayerPrefs.GetInt("level"));
Host.RunUntil(() => Application.loadedLevel == 1, 10f);
Debug.Log("promotion flags: icons " + PlayerPrefs.GetString("CanshowPromotionIcons") + ", banner " + PlayerPrefs.GetString("CanShowPromotionBanner") + ", swap " + PlayerPrefs.GetString("SwapBanners"));
Debug.Log("promotion icon 1: " + PlayerPrefs.GetString("Image1Url") + ", store " + PlayerPrefs.GetString("Dialog1BannerStoreUrl"));
