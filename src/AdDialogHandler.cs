/*
 * Shows and hides an ad dialog while blocking the other buttons, and swaps the bottom banner
 * around it. ShowAdDialog disables the buttons, waits a second, shows the dialog and hides the
 * banner; HideAdDialog re-enables the buttons, shrinks the dialog's first child, deactivates the
 * dialog and brings the banner back. The PlayerPrefs string "CanShowPromotionBanner" decides
 * whether the banner is the mainBanner object or the AdMob banner.
 */
using UnityEngine;
using System.Collections;

public class AdDialogHandler : MonoBehaviour {

    public GameObject[] Buttons;
    public GameObject mainBanner, adDialog;
    /// <summary>
    /// Turns off both the collider and the ClickedDetactorAds script on each entry of Buttons, so
    /// touches on them are ignored while the dialog is up; an entry lacking one of the two
    /// components just skips that part.
    /// </summary>
    public void DisableAllButtons()
    {
        Debug.LogError("make Sound And play button disbale");
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].GetComponent<BoxCollider2D>())
            {
                Buttons[i].GetComponent<BoxCollider2D>().enabled = false;
            }
            if (Buttons[i].GetComponent<ClickedDetactorAds>())
            {
                Buttons[i].GetComponent<ClickedDetactorAds>().enabled = false;
            }
        }
    }
    public void EnableAllButons()
    {
        Debug.LogError("make Sound And play button enable");
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].GetComponent<BoxCollider2D>())
            {
                Buttons[i].GetComponent<BoxCollider2D>().enabled = true;
            }
            if (Buttons[i].GetComponent<ClickedDetactorAds>())
            {
                Buttons[i].GetComponent<ClickedDetactorAds>().enabled = true;
            }
        }
    }
    private void DestroyBanner()
    {
        if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES")
        {
            Debug.Log("cross");
            mainBanner.SetActive(false);
        }
        else
        {
            AdMob.HideBanner();
        }
    }
    private void ShowBanner()
    {
        // Nothing is shown once "RemoveAds" is 1, so a player who removed ads gets no banner of
        // either kind back.
        if (PlayerPrefs.GetInt("RemoveAds") != 1)
        {
            if (PlayerPrefs.GetString("CanShowPromotionBanner") == "YES")
            {
                mainBanner.SetActive(true);
            }
            else
            {
                AdMob.RequestBanner();
            }
        }
    }
    public IEnumerator ShowAdDialog()
    {
        DisableAllButtons();
        yield return new WaitForSeconds(1f);

        adDialog.SetActive(true);

        DestroyBanner();
    }
    /// <summary>
    /// Calling ShowAdDialog directly only builds the iterator; it runs only through StartCoroutine,
    /// which these void wrappers do.
    /// </summary>
    public void ShowAdDialogHelper()
    {
        StartCoroutine(ShowAdDialog());
    }

    public IEnumerator HideAdDialog()
    {

        EnableAllButons();
        iTween.ScaleTo(adDialog.transform.GetChild(0).gameObject, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.5, "easetype", iTween.EaseType.linear, "delay", 0, "looptype", iTween.LoopType.none));

        // The wait matches the 0.5 second tween time, so the dialog is deactivated only after it
        // has shrunk.
        yield return new WaitForSeconds(0.5f);

        adDialog.SetActive(false);

        ShowBanner();
    }
    public void HideAdDialogHelper()
    {
        StartCoroutine(HideAdDialog());
    }

}
