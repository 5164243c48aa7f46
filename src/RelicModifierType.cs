/// <summary>
/// Stat a relic modifies.
/// </summary>
public enum RelicModifierType
{
	HP = 0,
	DAMAGE = 1,
	ARMOR = 2,
	DODGE = 3,
	ASPEED = 4,
	CCHANCE = 5,
	MVSPEED = 6,
	TFIND = 7,
	BCOST = 8,
	UCOST = 9
}
