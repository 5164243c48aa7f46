/// <summary>
/// How big an enemy is; status effects scale their visuals by it.
/// </summary>
public enum Size
{
	SMALL = 0,
	MEDIUM = 1,
	LARGE = 2
}
