/// <summary>
/// How a character attacks.
/// </summary>
public enum AttackType
{
	NONE = 0,
	MELEE = 1,
	RANGE = 2,
	ARTILLERY = 3,
	PULSE = 4,
	RAY = 5
}
