/// <summary>
/// Shortcuts on trophy kinds.
/// </summary>
public static class TrophyTypeExtensions
{
	/// <summary>
	/// The medal sprite of this trophy kind (see AchievementUtils.GetMedalSpriteName).
	/// </summary>
	public static string GetMedalSpriteName(this TrophyType trophyType)
	{
		return AchievementUtils.GetMedalSpriteName(trophyType);
	}
}
