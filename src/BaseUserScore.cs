using System;

/// <summary>
/// Common base of the leaderboard rows (challenge and arena): the event points before multipliers,
/// which the event reports are computed from. Subclasses read and write it with their own field id.
/// </summary>
[Serializable]
public class BaseUserScore
{
	public int basePoints;
}
