/// <summary>
/// Which team a skill's effects reach. NONE (also named DEFAULT) leaves it to the effect's own
/// default scope.
/// </summary>
public enum SkillScopeTeam
{
	NONE = 0,
	DEFAULT = 0,
	SELF_TEAM = 2,
	OPPOSITE_TEAM = 3,
	ALL = 4,
	ANY = 5
}
