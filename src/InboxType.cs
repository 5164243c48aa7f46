/// <summary>
/// Kind of an inbox message: a reward granted to the player, or a request from another player.
/// </summary>
public enum InboxType
{
	REWARD = 0,
	REQUEST = 1
}
