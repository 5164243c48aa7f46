/// <summary>
/// Visual effect shown on an entity while a status is on it.
/// </summary>
public enum StatusSpecialEffect
{
	NONE = 0,
	SLOW = 1,
	AURA_ARMOR = 2,
	AURA_DAMAGE = 3,
	AURA_SPEED = 4,
	BOUNTY = 5,
	DOT = 6,
	DOT2 = 7
}
