/// <summary>
/// Whether an arena enemy was killed while it had a retreat timer; keys the kill counts sent to the
/// server.
/// </summary>
public enum ArenaEnemyTimerType
{
	WITHOUT_TIMER = 0,
	WITH_TIMER = 1
}
