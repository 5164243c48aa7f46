/// <summary>
/// Medal of an achievement, from the lowest to the highest; the order is the sort order of the trophy list.
/// </summary>
public enum TrophyType
{
	BRONZE = 0,
	SILVER = 1,
	GOLD = 2,
	PLATINUM = 3
}
