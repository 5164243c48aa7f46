/// <summary>
/// Why the playing friends are listed: to ask them for energy and reinforcements, or to send some.
/// </summary>
public enum SocialRequestAction
{
	Ask = 0,
	Sent = 1
}
