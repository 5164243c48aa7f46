/// <summary>
/// Where a spawned unit goes after it appears: it stays put, stays inside its area, or follows the
/// entity that spawned it.
/// </summary>
public enum SpawnRelocationType
{
	FIXED = 0,
	STAY_IN_AREA = 1,
	FOLLOW_ITS_CASTER = 2
}
