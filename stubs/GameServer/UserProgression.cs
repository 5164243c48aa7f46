// Stand-in for the game server's progression rules: experience and levels from the data model's tables.
using System.Collections.Generic;

namespace GameServer
{
	/// <summary>
	/// Levels and experience of heroes and towers from the data model's cumulative tables (key n
	/// holds the experience at which level n starts; key "0" is no level), as the client reads them.
	/// </summary>
	public static class UserProgression
	{
		public static int HeroLevelToXp(ClientDataModel dm, int level)
		{
			return LevelToXp(HeroTable(dm), level);
		}

		public static int HeroXpToLevel(ClientDataModel dm, int xp)
		{
			return XpToLevel(HeroTable(dm), xp);
		}

		public static int TowerLevelToXp(ClientDataModel dm, int level)
		{
			return LevelToXp(TowerTable(dm), level);
		}

		public static int TowerXpToLevel(ClientDataModel dm, int xp)
		{
			return XpToLevel(TowerTable(dm), xp);
		}

		private static List<int> HeroTable(ClientDataModel dm)
		{
			List<int> table = new List<int>();
			for (int level = 1; level < dm.heroesXPRequirementsDM.Count; level++)
			{
				table.Add(dm.heroesXPRequirementsDM[level.ToString()].cumulativeXP);
			}
			return table;
		}

		private static List<int> TowerTable(ClientDataModel dm)
		{
			List<int> table = new List<int>();
			for (int level = 1; level < dm.towersXPRequirementsDM.Count; level++)
			{
				table.Add(dm.towersXPRequirementsDM[level.ToString()].cumulativeXP);
			}
			return table;
		}

		/// <summary>Experience at which a level starts; levels past the table start where the last does.</summary>
		private static int LevelToXp(List<int> table, int level)
		{
			if (table.Count == 0)
			{
				return 0;
			}
			if (level <= 1)
			{
				return table[0];
			}
			return table[System.Math.Min(level, table.Count) - 1];
		}

		/// <summary>The highest level whose start the experience reaches, at least 1.</summary>
		private static int XpToLevel(List<int> table, int xp)
		{
			int level = 1;
			for (int i = 1; i < table.Count && table[i] <= xp; i++)
			{
				level = i + 1;
			}
			return level;
		}
	}
}
