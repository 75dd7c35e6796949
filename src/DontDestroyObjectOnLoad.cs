/*
 * Keeps one ads holder alive across scene loads and offers static calls that hide its banner base
 * and top games objects.
 */
using UnityEngine;

public class DontDestroyObjectOnLoad : MonoBehaviour {

    public GameObject TopGames, BannerBase;

    static GameObject topgames, bannerbase;

    void Awake()
    {
        // An instance survives only when WatchVideo.ForMainMenuAdsData is set, and it clears the
        // flag so later instances are destroyed.
        if(WatchVideo.ForMainMenuAdsData)
        {
            WatchVideo.ForMainMenuAdsData = false;
        }
        else
        {
            Destroy(gameObject);
            // A copy being destroyed leaves the static references to the copy that stays.
            return;
        }

        if(BannerBase)
        {
            bannerbase = BannerBase;
        }
        if(TopGames)
        {
            topgames = TopGames;
        }
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Both static calls need a kept instance that had the matching field assigned; otherwise the
    /// static reference is null.
    /// </summary>
    public static void DestroyBannerBase()
    {
        bannerbase.SetActive(false);
    }

    public static void DestroyTopGames()
    {
        if (topgames.activeInHierarchy)
        {
            topgames.SetActive(false);
        }
    }
}
