/// <summary>
/// Walking and targeting behaviour of an enemy.
/// </summary>
public enum BehaviourType
{
	NORMAL = 0,
	SNIPER = 1,
	SNIPER_ACTIVE = 2,
	ESCAPE = 3,
	ESCAPE_ATTACKER = 4,
	ESCAPE_ATTACKER_WITH_ROTATION = 5
}
