/// <summary>
/// The screen layouts that promotion banners come in; GetLink and MoreGamesBanner pick the banner
/// keys by it.
/// </summary>
public enum ResolutionType
{
	Portrait,
	LandScape
}
