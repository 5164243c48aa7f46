/// <summary>
/// What sets a skill off.
/// </summary>
public enum SkillTriggerType
{
	MANUAL = 0,
	ONHIT = 1,
	BEGIN_MISSION = 2,
	END_MISSION = 3,
	HP_BASED = 4,
	TIME_BASED = 5,
	ONSPAWN = 6,
	ONBATTLE = 7
}
