/*
 * Cycles a menu promotion icon through six slots every 12 seconds while CanshowPromotionIcons is
 * YES and ads are not removed, loading each slot's downloaded image into an Image as its override
 * sprite.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MoreGamesForMenu : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share it and the rotation continues from the last slot when the
	/// menu is enabled again.
	/// </summary>
	static int currentIcon = 0;
	float changeIconTimer=12.0f;
	float timer =0;
	public GameObject promotionImage;
	 Image render;
	bool same=false;
	private WWW www;
	
	void Awake(){

	}
	
	void OnEnable () {
		if(PlayerPrefs.GetInt("RemoveAds") != 1)
		{
			render = promotionImage.GetComponent<Image>();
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


		if(PlayerPrefs.GetString("CanshowPromotionIcons")=="YES" && PlayerPrefs.GetInt ("RemoveAds") != 1)
		{
			same =false;
			if (currentIcon < 6){
				currentIcon++;
			}
			else{
				currentIcon = 1;
			}
			
			// A slot whose dialog store URL is this app's id shows Image7Url instead, so the app
			// does not advertise itself; slot 7 is reached only this way.
			if(PlayerPrefs.GetString("Dialog" + currentIcon + "BannerStoreUrl")==AdsIds.appId)
			{
								same=true;
								Debug.Log ("Caught Same");
			}
			if(!same)
			{
				StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image" + currentIcon + "Url")));
			}
			else{
						Debug.Log ("Get Image 7");
						StartCoroutine (downloadImg (PlayerPrefs.GetString ("Image7Url")));

				}
		}//icon active is set to yes
	}

	
	
	IEnumerator downloadImg(string url) {
		if (PlayerPrefs.GetInt ("RemoveAds") != 1) {
			
			Texture2D texture = new Texture2D (1, 1);
			WWW www =new WWW (url);
			yield return www;
			// On a failed download the Image keeps its current sprite.
			if (!string.IsNullOrEmpty(www.error)) yield break;
			www.LoadImageIntoTexture (texture);
			
			Sprite image = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			render.overrideSprite = image;
		}
	}
}
