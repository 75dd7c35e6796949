/*
 * Rotates between two promoted banners every 10 seconds, using the keys the startup download
 * stored in PlayerPrefs. Each change advances the banner index between 1 and 2, finds whether
 * either banner's store URL equals this app's id, and downloads the matching image into the bottom
 * and dialog Images. Clicked opens the current banner's store URL.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MoreGamesBanner : MonoBehaviour {
	public ResolutionType ResolutionTypeName;
	int sameNumber;
	/// <summary>
	/// Static, so every instance and Clicked share the banner currently shown.
	/// </summary>
	static int currentBanner = 0;
	int count;
	float changeIconTimer=10.0f;
	float timer =0;
	public Image bottomBannerImage;
	public Image dialogBannerImage;
	bool same=false;
	string swapable="NO";
	private WWW www;
	
	void Awake(){

	}
	
	void OnEnable () {
		if(PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			swapable= PlayerPrefs.GetString("SwapBanners");
			ChangeIcon();
		}
	}
	void Update () {
		if(PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			timer += Time.deltaTime;
			if(timer >= changeIconTimer){
				timer = 0;
				ChangeIcon();
			}
		}
	}
	
	void ChangeIcon(){
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) 
		{
			
		// The swap is counted outside the promotion check, so that the 10th change can bring the
		// promotion banner back after the 5th turned it off.
		if(swapable == "YES")
		{
		count++;
		if(count==5)
		{
			PlayerPrefs.SetString("CanShowPromotionBanner","NO");
			GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
		}
						if(count==10)
						{
		PlayerPrefs.SetString("CanShowPromotionBanner","YES");
		count = 0;
			GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
						}}
					 if(PlayerPrefs.GetString("CanShowPromotionBanner")=="YES")
					{
		
		// Cycles 1, 2, 1, 2; the first change after start moves from 0 to 1.
		if (currentBanner < 2){
			currentBanner++;}
		else{
			currentBanner = 1;}
		// Sets sameNumber to the index whose store URL is this app's id, or 0 when neither is.
		Links("Banner",2,"StoreUrl");
		
						switch(ResolutionTypeName){
						case ResolutionType.Portrait:
							DownloadImage("PortraitBottomBanner","ImageUrl" , bottomBannerImage);
							DownloadImage("PortraitDialgueBanner","ImageUrl" , dialogBannerImage);
							break;
						case ResolutionType.LandScape:
							DownloadImage("LandScapeBanner","ImageUrl" , bottomBannerImage);
							DownloadImage("LandScapeBanner","ImageUrl" , dialogBannerImage);
							break;
						}
			}
		}
	}

	public void Clicked(){
		Application.OpenURL(PlayerPrefs.GetString ("Banner" + currentBanner + "StoreUrl"));
	}

	void DownloadImage (string before , string after, Image img) {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			string resUrl;
			// If banner 1 promotes this app, banner 2 is shown and made current, and the other way
			// round, so Clicked opens the store page that matches the picture.
			if(sameNumber==1){
				resUrl=before+2+after;
				currentBanner=2;
			}
			else if(sameNumber==2){
				resUrl=before+1+after;
				currentBanner=1;
			}
			else{
				resUrl=before+currentBanner+after;
			}
			
			resUrl = PlayerPrefs.GetString (resUrl);
			StartCoroutine (downloadImg(resUrl , img));
		}
	}
	
	void Links(string before ,int count, string after){
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			sameNumber=0;
			// If both banners match, the later index, 2, is kept.
			for (int i=1; i<=count; i++){
				if(PlayerPrefs.GetString(before+i+after) == AdsIds.appId){
					sameNumber=i;
				}}}
	}
	
	
	IEnumerator downloadImg(string url ,Image img) {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			
			// A 1x1 placeholder that LoadImageIntoTexture resizes to the downloaded image; on an
			// error the Image keeps its previous sprite.
			Texture2D texture = new Texture2D (1, 1);
			WWW www =new WWW (url);
			yield return www;
			if (!string.IsNullOrEmpty(www.error)) yield break;
			www.LoadImageIntoTexture (texture);
			
			Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			img.overrideSprite = image;
		}
	}
}
