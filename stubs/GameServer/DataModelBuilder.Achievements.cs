// Stand-in for the game server's data model: the achievements (trophies) of the small world, their categories, rank points, rewards and texts.
using System.Collections.Generic;

namespace GameServer
{
	public static partial class DataModelBuilder
	{
		public const string MissionsCategory = "ACH_CAT_MISSIONS";
		public const string PlanetsCategory = "ACH_CAT_PLANETS";
		public const string RankCategory = "ACH_CAT_RANK";

		/// <summary>
		/// The achievements, in three categories (missions, planets, rank): the first mission won
		/// (bronze) and won with three stars (silver), the third mission won (bronze), every star of
		/// the first planet on the first and on the second difficulty (gold), rank 2 (bronze), and a
		/// hidden one, rank 5 (platinum), shown once completed. Each gives its rank points and its
		/// reward set.
		/// </summary>
		private static void AddAchievements(ClientDataModel model)
		{
			model.achievementCategoryDM[MissionsCategory] = new AchievementCategory { id = MissionsCategory, categoryName = MissionsCategory + "_name", sortIndex = 1 };
			model.achievementCategoryDM[PlanetsCategory] = new AchievementCategory { id = PlanetsCategory, categoryName = PlanetsCategory + "_name", sortIndex = 2 };
			model.achievementCategoryDM[RankCategory] = new AchievementCategory { id = RankCategory, categoryName = RankCategory + "_name", sortIndex = 3 };

			model.rankPointsByTrophyDM[TrophyType.BRONZE] = new RankPointsByTrophyDM { rankPoints = 50 };
			model.rankPointsByTrophyDM[TrophyType.SILVER] = new RankPointsByTrophyDM { rankPoints = 100 };
			model.rankPointsByTrophyDM[TrophyType.GOLD] = new RankPointsByTrophyDM { rankPoints = 200 };
			model.rankPointsByTrophyDM[TrophyType.PLATINUM] = new RankPointsByTrophyDM { rankPoints = 400 };

			string soft = KnownCurrency.softCurrency.ToString();
			model.achievementsRewardsDM["AR_SMALL"] = Rewards(Reward(RewardType.CURRENCY, soft, 200));
			model.achievementsRewardsDM["AR_MEDIUM"] = Rewards(Reward(RewardType.CURRENCY, soft, 500), Reward(RewardType.ASC_POUCH, "crystals_pack_small", 1));
			model.achievementsRewardsDM["AR_LARGE"] = Rewards(Reward(RewardType.CURRENCY, soft, 1000), Reward(RewardType.ASC_POUCH, "crystals_pack_large", 1));

			MissionAchievement(model, "ACH_M01_WIN", CampaignMissionIds[0], 1, StarsAmount.ONE, TrophyType.BRONZE, "AR_SMALL");
			MissionAchievement(model, "ACH_M01_STARS", CampaignMissionIds[0], 1, StarsAmount.THREE, TrophyType.SILVER, "AR_MEDIUM");
			MissionAchievement(model, "ACH_M03_WIN", CampaignMissionIds[2], 1, StarsAmount.ONE, TrophyType.BRONZE, "AR_SMALL");
			PlanetAchievement(model, "ACH_C01W01_D1", WorldId, 1);
			PlanetAchievement(model, "ACH_C01W01_D2", WorldId, 2);
			RankAchievement(model, "ACH_RANK_2", 2, TrophyType.BRONZE, "AR_SMALL", true);
			RankAchievement(model, "ACH_RANK_5", 5, TrophyType.PLATINUM, "AR_LARGE", false);

			// key, English, Spanish, French, Italian, German
			Texts(model.achievementLocalizationsDM,
				MissionsCategory + "_name", "Missions {0}/{1}", "Misiones {0}/{1}", "Missions {0}/{1}", "Missioni {0}/{1}", "Missionen {0}/{1}",
				PlanetsCategory + "_name", "Planets {0}/{1}", "Planetas {0}/{1}", "Planètes {0}/{1}", "Pianeti {0}/{1}", "Planeten {0}/{1}",
				RankCategory + "_name", "Rank {0}/{1}", "Rango {0}/{1}", "Rang {0}/{1}", "Grado {0}/{1}", "Rang {0}/{1}",
				"Trophy_SortTrophyType", "By medal", "Por medalla", "Par médaille", "Per medaglia", "Nach Medaille",
				"Trophy_SortProgress", "By progress", "Por progreso", "Par progression", "Per progresso", "Nach Fortschritt",
				"ACH_M01_WIN_name", "First Landing", "Primer aterrizaje", "Premier atterrissage", "Primo atterraggio", "Erste Landung",
				"ACH_M01_WIN_description", "Win The Landing.", "Gana El aterrizaje.", "Gagnez L'atterrissage.", "Vinci L'atterraggio.", "Gewinne Die Landung.",
				"ACH_M01_STARS_name", "Flawless Landing", "Aterrizaje perfecto", "Atterrissage parfait", "Atterraggio perfetto", "Makellose Landung",
				"ACH_M01_STARS_description", "Win The Landing with three stars.", "Gana El aterrizaje con tres estrellas.", "Gagnez L'atterrissage avec trois étoiles.", "Vinci L'atterraggio con tre stelle.", "Gewinne Die Landung mit drei Sternen.",
				"ACH_M03_WIN_name", "Strider Down", "Zancudo abatido", "Arpenteur abattu", "Colosso abbattuto", "Schreiter gefallen",
				"ACH_M03_WIN_description", "Win The Strider.", "Gana El zancudo.", "Gagnez L'arpenteur.", "Vinci Il colosso.", "Gewinne Der Schreiter.",
				"ACH_C01W01_D1_name", "Verdan Secured", "Verdan asegurado", "Verdan sécurisé", "Verdan al sicuro", "Verdan gesichert",
				"ACH_C01W01_D1_description", "Win every star of Outpost Verdan on the first difficulty.", "Gana todas las estrellas de Puesto Verdan en la primera dificultad.", "Gagnez toutes les étoiles d'Avant-poste Verdan en première difficulté.", "Vinci tutte le stelle di Avamposto Verdan alla prima difficoltà.", "Gewinne alle Sterne von Außenposten Verdan auf der ersten Stufe.",
				"ACH_C01W01_D2_name", "Verdan Veteran", "Veterano de Verdan", "Vétéran de Verdan", "Veterano di Verdan", "Veteran von Verdan",
				"ACH_C01W01_D2_description", "Win every star of Outpost Verdan on the second difficulty.", "Gana todas las estrellas de Puesto Verdan en la segunda dificultad.", "Gagnez toutes les étoiles d'Avant-poste Verdan en deuxième difficulté.", "Vinci tutte le stelle di Avamposto Verdan alla seconda difficoltà.", "Gewinne alle Sterne von Außenposten Verdan auf der zweiten Stufe.",
				"ACH_RANK_2_name", "Promoted", "Ascendido", "Promu", "Promosso", "Befördert",
				"ACH_RANK_2_description", "Reach rank 2.", "Alcanza el rango 2.", "Atteignez le rang 2.", "Raggiungi il grado 2.", "Erreiche Rang 2.",
				"ACH_RANK_5_name", "Commander", "Comandante", "Commandant", "Comandante", "Kommandant",
				"ACH_RANK_5_description", "Reach rank 5.", "Alcanza el rango 5.", "Atteignez le rang 5.", "Raggiungi il grado 5.", "Erreiche Rang 5.",
				"Inbox_RewardCurrency_SoftCurrency", "{0} credits", "{0} créditos", "{0} crédits", "{0} crediti", "{0} Credits",
				"Inbox_RewardCurrency_HardCurrency", "{1} {0}", "{1} {0}", "{1} {0}", "{1} {0}", "{1} {0}");
		}

		private static void MissionAchievement(ClientDataModel model, string id, string missionId, int difficulty, StarsAmount stars, TrophyType trophy, string rewardSetId)
		{
			model.missionProgressAchievementsDM[id] = new MissionProgressAchievementDM(id, default(TargetType), stars)
			{
				missionId = missionId,
				difficulty = difficulty,
				trophyType = trophy,
				rewardSetId = rewardSetId,
				assetName = "Icons/Achievement_" + id,
				bundleId = UiBundle,
				active = true,
				category = MissionsCategory,
				isVisibleInCollection = true,
			};
		}

		private static void PlanetAchievement(ClientDataModel model, string id, string worldId, int difficulty)
		{
			model.planetaryStarsAchievementDM[id] = new PlanetaryStarsAchievementDM
			{
				id = id,
				worldId = worldId,
				difficulty = difficulty,
				trophyType = TrophyType.GOLD,
				rewardSetId = "AR_LARGE",
				assetName = "Icons/Achievement_" + id,
				bundleId = UiBundle,
				active = true,
				category = PlanetsCategory,
				isVisibleInCollection = true,
			};
		}

		private static void RankAchievement(ClientDataModel model, string id, int rank, TrophyType trophy, string rewardSetId, bool visible)
		{
			model.playerRankAchievementDM[id] = new PlayerRankAchievementDM(id, rank)
			{
				trophyType = trophy,
				rewardSetId = rewardSetId,
				assetName = "Icons/Achievement_" + id,
				bundleId = UiBundle,
				active = true,
				category = RankCategory,
				isVisibleInCollection = visible,
			};
		}
	}
}
