/*
 * Shows a rate-us panel, the first child, at scene start when the static isShowRateUs flag is set
 * and "RateUs" is not 1, disabling the listed buttons until ClosePanel turns them back on.
 */
using UnityEngine;

public class RateUs : MonoBehaviour {

    public static bool isShowRateUs = false;

    [SerializeField]
    GameObject[] Buttons;

	void Start () {
        if (isShowRateUs && PlayerPrefs.GetInt("RateUs") != 1)
        {
            // Clearing the flag means the panel shows once for each time some code sets it.
            isShowRateUs = false;
            transform.GetChild(0).gameObject.SetActive(true);
            DisableBtn();
        }
	}

    void EnableBtn()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            if(Buttons[i].GetComponent<tk2dButton>())
            {
                Buttons[i].GetComponent<tk2dButton>().enabled = true;
            }
            if (Buttons[i].GetComponent<BoxCollider>())
            {
                Buttons[i].GetComponent<BoxCollider>().enabled = true;
            }
        }
    }

    void DisableBtn()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            if (Buttons[i].GetComponent<tk2dButton>())
            {
                Buttons[i].GetComponent<tk2dButton>().enabled = false;
            }
            if (Buttons[i].GetComponent<BoxCollider>())
            {
                Buttons[i].GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
    void GoingToStore()
    {
        // Stores 1 under "RateUs" before opening the link, so Start no longer shows the panel.
        PlayerPrefs.SetInt("RateUs", 1);

        Application.OpenURL(AdsIds.appId);
    }
    void ClosePanel()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        EnableBtn();
    }
}
