/*
 * Loads a promotion image into a UI Image and opens the matching store link when it is clicked,
 * using PlayerPrefs keys built from itemNumber; nothing loads when "RemoveAds" is 1 or
 * "CanshowPromotionIcons" is not "YES".
 */
using UnityEngine;
using System.Collections;

public class DialogueBanners : MonoBehaviour {
    public int itemNumber;
    public UnityEngine.UI.Image myBanner;
    bool same = false;
    WWW www;

    void Awake()
    {
    }
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            ChangeIcon();
        }
    }

	// Update is called every frame, if the MonoBehaviour is enabled.
	void Update () {
	    
	}

    void ChangeIcon()
    {

        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            if (PlayerPrefs.GetString("CanshowPromotionIcons") == "YES")
            {

                same = false;
                // When this item's store link equals AdsIds.appId, the Dialog7 keys are used
                // instead, and same records that so ImageClicked opens the link matching the
                // image; for itemNumber 3, Dialog3BannerImageUrl is loaded unless
                // Dialog3BannerStoreUrl equals AdsIds.appId.
                if (PlayerPrefs.GetString("Dialog" + itemNumber + "BannerStoreUrl") == AdsIds.appId)
                {
                    same = true;
                }
                if (!same)
                {
                    StartCoroutine(downloadImg(PlayerPrefs.GetString("Dialog" + itemNumber + "BannerImageUrl")));
                }
                else
                {
                    StartCoroutine(downloadImg(PlayerPrefs.GetString("Dialog7BannerImageUrl")));
                }
            }
        }
    }

    public void ImageClicked()
    {

        if (!same)
        {
            Application.OpenURL(PlayerPrefs.GetString("Dialog" + itemNumber + "BannerStoreUrl"));
        }
        else
        {
            Application.OpenURL(PlayerPrefs.GetString("Dialog7BannerStoreUrl"));
        }
    }

    IEnumerator downloadImg(string url)
    {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            Texture2D texture = new Texture2D(1, 1);
            WWW www = new WWW(url);
            yield return www;
            // On a failed download the coroutine stops and the Image keeps whatever sprite it
            // already shows.
            if (!string.IsNullOrEmpty(www.error)) yield break;
            www.LoadImageIntoTexture(texture);
            // LoadImageIntoTexture resizes the 1x1 texture to the downloaded image, so the rect
            // covers the whole image, with the pivot at its centre.
            Sprite image = Sprite.Create(texture,
                  new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
            myBanner.overrideSprite = image;
        }
    }
}
