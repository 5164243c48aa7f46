/// <summary>
/// How a mission ended: won, lost, left by the player, or ran out of time (arena).
/// </summary>
public enum MissionResult
{
	WIN = 0,
	LOSE = 1,
	RETREAT = 2,
	TIMES_UP = 3
}
