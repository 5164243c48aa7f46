/// <summary>
/// How a tower attacks: one target at range, by spawning units, or several targets at range.
/// </summary>
public enum TowerType
{
	RANGE = 0,
	SPAWNER = 1,
	MULTITARGETRANGE = 2
}
