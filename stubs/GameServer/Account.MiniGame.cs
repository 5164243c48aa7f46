// Stand-in for the game server's difficulty rule: which difficulties of a mission the user may play.
using System;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>
		/// The highest difficulty of the mission the user may begin: the first before the mission is
		/// won; then the highest difficulty won, and the one above it once that one has all its stars
		/// (ClientDataModel.maxStars), up to the data model's maximum difficulty.
		/// </summary>
		public int OpenDifficulty(MissionDM mission)
		{
			MissionProgress progress;
			if (!Profile.missions.TryGetValue(mission.id, out progress))
			{
				return 1;
			}
			int difficulty = Math.Max(1, progress.difficulty);
			int maxDifficulty = dm.missionsControlVarsDM.maxDifficultyLevel;
			if ((int)progress.starsAmount + 1 == ClientDataModel.maxStars && difficulty < maxDifficulty)
			{
				difficulty++;
			}
			return Math.Min(difficulty, maxDifficulty);
		}
	}
}
