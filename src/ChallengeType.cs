/// <summary>
/// Kind of challenge rule a challenge type reference points at. Sent as its int; the game names no
/// member itself.
/// </summary>
public enum ChallengeType
{
}
