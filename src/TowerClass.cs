/// <summary>
/// Class of a tower. The profile keeps one level and relic set per class, and the game builds one
/// entry per value for kills and relics.
/// </summary>
public enum TowerClass
{
	RANGE = 0,
	MELEE = 1,
	SPAWNER = 2,
	SUPPORT = 3,
	FIRE = 4,
	ARTILLERY = 5
}
