/// <summary>
/// How a skill is applied: at once, or by tapping the map a second time to choose where.
/// </summary>
public enum SkillApplyMethod
{
	INSTANT = 0,
	DOUBLE_TAP = 1
}
