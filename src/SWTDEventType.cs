/// <summary>
/// Kind of a timed event: plain, challenge missions, the arena, or a hero challenge.
/// </summary>
public enum SWTDEventType
{
	NORMAL = 0,
	CHALLENGE = 1,
	ARENA = 2,
	HERO_CHALLENGE = 3
}
