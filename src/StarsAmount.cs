/// <summary>
/// Stars earned on a mission. Each value sits one below the star count it names, so callers add one
/// to get the count.
/// </summary>
public enum StarsAmount
{
	ONE = 0,
	TWO = 1,
	THREE = 2
}
