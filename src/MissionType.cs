/// <summary>
/// Kind of mission, which picks its rule book and win conditions.
/// </summary>
public enum MissionType
{
	OBJECTIVE = 0,
	ESCAPE = 1,
	ARENA = 2,
	TUTORIAL = 3,
	TUTORIAL_A = 4
}
