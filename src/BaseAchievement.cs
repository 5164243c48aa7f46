using System;

/// <summary>
/// Common base of the achievement data classes that AchievementDM is built from. The data model's
/// post-process links each one to its AchievementDM; the link is not serialized.
/// </summary>
[Serializable]
public abstract class BaseAchievement
{
	[NonSerialized]
	public AchievementDM achievementDM;
}
