/// <summary>
/// Layout of a how-to-play page: the content alone, or a header above it.
/// </summary>
public enum HowToPlayContentType
{
	ONLY_CONTENT = 0,
	HEADER_AND_CONTENT = 1
}
