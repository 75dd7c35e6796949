/// <summary>
/// The main menu's ad data is kept by the first DontDestroyObjectOnLoad copy; the flag starts set
/// so that copy survives, and that copy clears it.
/// </summary>
public static class WatchVideo
{
	public static bool ForMainMenuAdsData = true;
}
