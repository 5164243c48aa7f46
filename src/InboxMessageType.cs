/// <summary>
/// Where an inbox message comes from; its name is the suffix of the "Inbox_source_" text key.
/// </summary>
public enum InboxMessageType
{
	ACHIEVEMENT = 0,
	/// <summary>Sent by a friend: a gift, or a request for one.</summary>
	FRIEND = 1
}
