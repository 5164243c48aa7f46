/// <summary>
/// Faction a world, arena or hero belongs to. SEPARATIST is another name for SEPARATISTS; it is
/// declared after it so that the value prints as SEPARATISTS.
/// </summary>
public enum Faction
{
	EMPIRE = 0,
	REBELS = 1,
	REPUBLIC = 2,
	SEPARATISTS = 3,
	SEPARATIST = 3
}
