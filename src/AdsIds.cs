/// <summary>
/// This app's own ids with the stores. appId is its store address: the rate-us button opens it,
/// and a promotion slot that links to it is replaced by the spare slot.
/// </summary>
public static class AdsIds
{
	public static string appId = "market://details?id=com.example.dentist";
}
