/// <summary>
/// Stat a hero synergy modifies.
/// </summary>
public enum SynergyType
{
	DAMAGE = 0,
	ASPEED = 1,
	MVSPEED = 2,
	ARMOR = 3,
	DODGE = 4,
	CCHANCE = 5,
	TFIND = 6
}
