/// <summary>
/// Error codes of Error: None for success, then the client-side failures, then the codes the server
/// answers with.
/// </summary>
public enum ErrorCode
{
	None = 0,
	Exception = 1,
	Communication = 2,
	Deserialize = 3,
	SessionExpired = 4,
	DuplicateSession = 5,
	Maintenance = 6,
	Flood = 7,
	BinaryUpdateRequired = 8,
	DataModelUpdateRequired = 9,
	OutOfSync = 10,
	IncorrectName = 11,
	IncorrectNameLength = 12,
	Profanity = 13,
	OutOfEventChallengeComplete = 14,
	OutOfEventUseItem = 15
}
