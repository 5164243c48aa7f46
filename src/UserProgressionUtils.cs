using System.Collections.Generic;

/// <summary>
/// Hero experience and levels from the data model's table of cumulative experience per level
/// (heroesXPRequirementsList[i] is the experience that reaching level i + 1 takes).
/// </summary>
public static class UserProgressionUtils
{
	/// <summary>
	/// Experience at which the level starts; levels past the table start where the last does.
	/// </summary>
	public static int HeroLevelToXp(int level)
	{
		List<int> requirements = ClientDataModel.current.heroesXPRequirementsList;
		if (level <= 1)
		{
			return requirements[0];
		}
		if (level > requirements.Count)
		{
			return requirements[requirements.Count - 1];
		}
		return requirements[level - 1];
	}

	/// <summary>
	/// The highest level whose start the experience reaches, at least 1.
	/// </summary>
	public static int HeroXpToLevel(int xp)
	{
		List<int> requirements = ClientDataModel.current.heroesXPRequirementsList;
		int level = 1;
		for (int i = 1; i < requirements.Count && requirements[i] <= xp; i++)
		{
			level = i + 1;
		}
		return level;
	}
}
