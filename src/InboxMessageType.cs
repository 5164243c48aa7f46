/// <summary>
/// Where an inbox message comes from; its name is the suffix of the "Inbox_source_" text key.
/// </summary>
public enum InboxMessageType
{
	ACHIEVEMENT = 0
}
