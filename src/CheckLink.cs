/*
 * One second after the scene starts, and only while "RemoveAds" is not 1, picks between the
 * promotion banner and the AdMob banner and, in scene index 1, shows the more-games object when
 * promotion icons are allowed.
 */
using UnityEngine;

public class CheckLink : MonoBehaviour {

    public GameObject moreGames, promotionBanner;
	void Start () {
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            Invoke("CheckNow", 1f);
        } 
	}
    void CheckNow()
    {
        // Checked again because the pref may change during the one-second delay.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES")
            {
                AdMob.HideBanner();
                Invoke("ShowPromotionBanner", 1f);
            }
            else
            {
                AdMob.RequestBanner();
                promotionBanner.SetActive(false);
            }
            if (PlayerPrefs.GetString("CanshowPromotionIcons") == "YES" && Application.loadedLevel == 1)
            {
                moreGames.SetActive(true);
            }
        }
    }

    void ShowPromotionBanner()
    {
        promotionBanner.SetActive(true);
    }
	// Update is called once per frame
	void Update () {
	
	}
}
