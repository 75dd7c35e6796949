// Stand-in for the AdMob ad service: RequestBanner and HideBanner only log and remember whether the
// banner shows. No ad is ever fetched.
using UnityEngine;

public static class AdMob
{
	public static bool bannerShown;

	public static void RequestBanner()
	{
		bannerShown = true;
		Debug.Log("AdMob: banner requested");
	}

	public static void HideBanner()
	{
		bannerShown = false;
		Debug.Log("AdMob: banner hidden");
	}
}
