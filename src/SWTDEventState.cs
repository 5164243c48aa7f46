/// <summary>
/// Where an event stands: no event, not started, announced (coming soon), running, or over.
/// </summary>
public enum SWTDEventState
{
	NONE = 0,
	NOT_STARTED = 1,
	COMING_SOON = 2,
	ACTIVE = 3,
	ENDED = 4
}
