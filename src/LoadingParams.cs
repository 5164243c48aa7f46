/// <summary>
/// How a loading popup looks (flags, combined with |): a small spinner, the full loading screen,
/// the splash loading bar, and whether the loading music plays.
/// </summary>
[System.Flags]
public enum LoadingParams
{
	None = 0,
	Small = 1 << 0,
	Full = 1 << 1,
	Splash = 1 << 2,
	BgmMusic = 1 << 3,
}
