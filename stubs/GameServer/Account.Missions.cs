// Stand-in for the game server's mission rules: beginning a mission and recording how it ended.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	public partial class Account
	{
		/// <summary>What the first win of the day multiplies the mission's credits and experience by.</summary>
		public const float FirstWinMultiplier = 2f;

		/// <summary>How long after a first-win bonus the next one can be earned (a day, in milliseconds).</summary>
		public const long FirstWinInterval = 86400000;

		/// <summary>
		/// Begins a mission: it must be unlocked (its world playable, the mission before it won,
		/// the difficulty one of those open to it: OpenDifficulty), the deck must be heroes the user
		/// owns of the mission's side within the hero slots. Takes the mission's energy and the
		/// passive items' credits, and keeps the deck as the side's deck.
		/// </summary>
		public DefaultResponse BeginMission(ClientSession session, MissionBeginRequest request)
		{
			MissionDM mission = Mission(request.missionId);
			WorldDM world = WorldOf(mission);
			if (world == null || !world.playable || !WorldUnlocked(world))
			{
				throw new Refusal(ErrorCode.Exception, "the world of mission " + mission.id + " is locked");
			}
			if (!string.IsNullOrEmpty(mission.prerequisite_MissionId) && !Profile.missions.ContainsKey(mission.prerequisite_MissionId))
			{
				throw new Refusal(ErrorCode.Exception, "mission " + mission.id + " is locked");
			}
			if (request.difficulty < 1 || request.difficulty > OpenDifficulty(mission))
			{
				throw new Refusal(ErrorCode.Exception, "difficulty " + request.difficulty + " is locked for mission " + mission.id);
			}
			string[] deck = request.deck ?? new string[0];
			if (deck.Length > Profile.basicUserData.heroSlots || deck.Distinct().Count() != deck.Length)
			{
				throw new Refusal(ErrorCode.Exception, "the deck does not fit the hero slots");
			}
			foreach (string heroId in deck)
			{
				if (dm.heroesDM[Hero(heroId).heroId].forceSide != mission.forceSide)
				{
					throw new Refusal(ErrorCode.Exception, "hero " + heroId + " is not of the mission's side");
				}
			}

			Spend(KnownCurrency.playingEnergy.ToString(), mission.energyCost);
			foreach (string passiveId in request.passiveItems ?? new string[0])
			{
				PassiveItemDM passive;
				if (!dm.passiveItemsDM.TryGetValue(passiveId, out passive))
				{
					throw new Refusal(ErrorCode.Exception, "no passive item " + passiveId);
				}
				Spend(KnownCurrency.softCurrency.ToString(), passive.cost);
			}
			if (mission.forceSide == ForceSide.DARK_SIDE)
			{
				Profile.decks.darkSide = deck;
			}
			else
			{
				Profile.decks.lightSide = deck;
			}
			session.mission = request;
			return Answer();
		}

		/// <summary>
		/// Ends the mission begun in this session. A win scores points for the kills (each enemy is
		/// worth its coin drop, times the mission's multiplier for the difficulty), gives the stars
		/// the remaining defense points (or headquarters' health) earn, the mission's credits for
		/// the difficulty, one of its rewards (each in turn, win after win), experience to the deck's heroes and the side's
		/// towers, records the progress, opens hero slots and counts the achievements. A loss gives only the roulette's reward shown after it, the
		/// same turn of the mission's rewards; any other end gives nothing.
		/// </summary>
		public MissionCompleteResponse CompleteMission(ClientSession session, MissionCompleteRequest request)
		{
			MissionDM mission = Mission(request.missionId);
			MissionBeginRequest begun = session.mission;
			if (begun == null || begun.missionId != mission.id)
			{
				throw new Refusal(ErrorCode.Exception, "mission " + mission.id + " was not begun");
			}
			session.mission = null;
			AddSeenEnemies(request.seenEnemies);

			MissionCompletePayload payload = new MissionCompletePayload { multi1 = 1f, multi2 = 1f, firstWinMultiplier = 1f };
			if (request.missionResult == MissionResult.WIN)
			{
				int difficulty = begun.difficulty;
				payload.heroPoints = KillPoints(request.heroKills);
				payload.towerPoints = KillPoints(request.towerKills);
				payload.consumablePoints = KillPoints(request.consumableKills);
				payload.multi1 = PerDifficulty(dm.pointsMultipliersDM, mission.id, difficulty, 1f);
				int total = payload.heroPoints + payload.towerPoints + payload.consumablePoints;
				total = (int)Math.Ceiling(total * payload.multi1);
				payload.totalPoints = (int)Math.Ceiling(total * payload.multi2);

				payload.baseSoftCurrencyEarned = PerDifficulty(dm.softCurrencyBaseRewardsDM, mission.id, difficulty);
				payload.firstWinMultiplier = FirstWinOfTheDay();
				Add(KnownCurrency.softCurrency.ToString(), (int)(payload.baseSoftCurrencyEarned * payload.firstWinMultiplier));

				payload.rewardItem = GiveMissionReward(mission);

				int xp = (int)Math.Ceiling(payload.totalPoints * ExperienceMultiplier(begun.passiveItems) * payload.firstWinMultiplier);
				foreach (string heroId in begun.deck ?? new string[0])
				{
					HeroInstance hero;
					if (Profile.heroes.TryGetValue(heroId, out hero))
					{
						AddHeroXp(hero, xp);
					}
				}
				AddTowerXp(mission.forceSide, xp);

				RecordWin(mission, difficulty, Stars(mission, request.headQuarterHPRemaining), payload.totalPoints);
				wins[mission.id] = wins.TryGetValue(mission.id, out int before) ? before + 1 : 1;
				OpenHeroSlots(mission);
				CountAchievements();
			}
			else if (request.missionResult == MissionResult.LOSE)
			{
				payload.rewardItem = GiveMissionReward(mission);
			}
			return new MissionCompleteResponse { payload = payload, user = Profile };
		}

		/// <summary>
		/// The first win once firstWinTs has passed (with the data model's first-win feature on)
		/// earns FirstWinMultiplier times the credits and experience and moves firstWinTs a day on;
		/// any other win earns 1.
		/// </summary>
		private float FirstWinOfTheDay()
		{
			bool enabled = dm.featuresDM.Values.Any(feature => feature.featureType == FeatureType.FIRSTWIN);
			long now = Now;
			if (!enabled || Profile.basicUserData.firstWinTs > now)
			{
				return 1f;
			}
			Profile.basicUserData.firstWinTs = now + FirstWinInterval;
			return FirstWinMultiplier;
		}

		/// <summary>Gives the mission's reward for its wins so far (its rewards each in turn), if it has any.</summary>
		private RewardItem GiveMissionReward(MissionDM mission)
		{
			RewardSetDM rewards;
			if (!dm.missionRewardsDM.TryGetValue(mission.id, out rewards) || rewards.rewardItems == null || rewards.rewardItems.Length == 0)
			{
				return null;
			}
			int won;
			wins.TryGetValue(mission.id, out won);
			RewardItem reward = rewards.rewardItems[won % rewards.rewardItems.Length];
			Give(reward);
			return reward;
		}

		public DefaultResponse RateMission(MissionRateRequest request)
		{
			MissionDM mission = Mission(request.missionId);
			if (request.rating < 1 || request.rating > 5)
			{
				throw new Refusal(ErrorCode.Exception, "a rating is 1 to 5");
			}
			Profile.missionRatings[mission.id] = new MissionRating { rating = request.rating };
			return Answer();
		}

		private MissionDM Mission(string missionId)
		{
			MissionDM mission;
			if (string.IsNullOrEmpty(missionId) || !dm.missionsDM.TryGetValue(missionId, out mission))
			{
				throw new Refusal(ErrorCode.Exception, "no mission " + missionId);
			}
			return mission;
		}

		private WorldDM WorldOf(MissionDM mission)
		{
			return dm.worldsDM.Values.FirstOrDefault(w => w.missionIds != null && w.missionIds.Contains(mission.id));
		}

		/// <summary>A world is open once its prerequisite world has the stars it asks for.</summary>
		private bool WorldUnlocked(WorldDM world)
		{
			WorldDM prerequisite;
			if (string.IsNullOrEmpty(world.prerequisite_WorldId) || !dm.worldsDM.TryGetValue(world.prerequisite_WorldId, out prerequisite))
			{
				return true;
			}
			int stars = 0;
			foreach (string missionId in prerequisite.missionIds)
			{
				MissionProgress progress;
				if (Profile.missions.TryGetValue(missionId, out progress))
				{
					int difficulty = Math.Max(1, progress.difficulty);
					stars += ClientDataModel.maxStars * (difficulty - 1) + (int)progress.starsAmount + 1;
				}
			}
			return stars >= world.starsRequired;
		}

		private int KillPoints<TKey, T>(Dictionary<TKey, T> kills) where T : KillSummary
		{
			int points = 0;
			if (kills == null)
			{
				return 0;
			}
			foreach (T summary in kills.Values)
			{
				points += KillPoints(summary == null ? null : summary.enemies);
			}
			return points;
		}

		private int KillPoints(Dictionary<string, int> enemies)
		{
			int points = 0;
			if (enemies == null)
			{
				return 0;
			}
			foreach (KeyValuePair<string, int> kill in enemies)
			{
				EnemyDM enemy;
				if (dm.enemiesDM.TryGetValue(kill.Key, out enemy))
				{
					points += enemy.coinDrop * Math.Max(0, kill.Value);
				}
			}
			return points;
		}

		private static int PerDifficulty(Dictionary<string, SoftCurrencyBaseRewardDM> table, string missionId, int difficulty)
		{
			SoftCurrencyBaseRewardDM entry;
			if (!table.TryGetValue(missionId, out entry) || entry.difficultyLevels == null || entry.difficultyLevels.Length == 0)
			{
				return 0;
			}
			return entry.difficultyLevels[Math.Min(Math.Max(difficulty, 1), entry.difficultyLevels.Length) - 1];
		}

		private static float PerDifficulty(Dictionary<string, PointsMultiplierDM> table, string missionId, int difficulty, float none)
		{
			PointsMultiplierDM entry;
			if (!table.TryGetValue(missionId, out entry) || entry.difficultyLevels == null || entry.difficultyLevels.Length == 0)
			{
				return none;
			}
			return entry.difficultyLevels[Math.Min(Math.Max(difficulty, 1), entry.difficultyLevels.Length) - 1];
		}

		/// <summary>
		/// The product of the experience bonuses (percentage amounts of the end-of-mission
		/// experience skills) of the passive items taken into the mission.
		/// </summary>
		private float ExperienceMultiplier(string[] passiveItems)
		{
			float multiplier = 1f;
			foreach (string passiveId in passiveItems ?? new string[0])
			{
				PassiveItemDM passive;
				SkillDM skill;
				if (!dm.passiveItemsDM.TryGetValue(passiveId, out passive) || !dm.skillsDM.TryGetValue(passive.skillId, out skill))
				{
					continue;
				}
				SkillScopeDM scope;
				if (!dm.skillScopesDM.TryGetValue(skill.skillScopeId ?? string.Empty, out scope) || scope.skillScopeType != SkillScopeType.MINIGAME_VALUE_EXP)
				{
					continue;
				}
				foreach (string effectId in skill.effectIds ?? new string[0])
				{
					foreach (string amountId in dm.effectsDM[effectId].amountIds ?? new string[0])
					{
						AmountDM amount = dm.ammountsDM[amountId];
						if (amount.amountType == AmountType.PERCENTAGE)
						{
							multiplier *= amount.value;
						}
					}
				}
			}
			return multiplier;
		}

		/// <summary>
		/// Stars of a win, 1 to 3, as the client counts them: escape missions score the defense
		/// points left (the request's headQuarterHPRemaining is the points taken), objective ones
		/// the share of the headquarters' health left; each condition must be exceeded.
		/// </summary>
		private int Stars(MissionDM mission, int headQuarterHPRemaining)
		{
			float score;
			if (mission.missionType == MissionType.OBJECTIVE)
			{
				HeadQuartersEntityDM headquarters;
				int maxHp = dm.headquartersDM.TryGetValue("HQ_PLAYER", out headquarters) ? headquarters.maxBaseHP : 0;
				score = maxHp > 0 ? (float)headQuarterHPRemaining / maxHp : 0f;
			}
			else
			{
				score = mission.defensePoints - headQuarterHPRemaining;
			}
			int stars = 1;
			if (score > mission.twoStarsRatingCondition)
			{
				stars++;
			}
			if (score > mission.threeStarsRatingCondition)
			{
				stars++;
			}
			return stars;
		}

		/// <summary>
		/// Keeps the highest difficulty won with its stars (more stars on the same difficulty
		/// replace fewer) and the best score.
		/// </summary>
		private void RecordWin(MissionDM mission, int difficulty, int stars, int score)
		{
			MissionProgress progress;
			if (!Profile.missions.TryGetValue(mission.id, out progress))
			{
				progress = new MissionProgress { id = mission.id, difficulty = difficulty, starsAmount = (StarsAmount)(stars - 1), forceSide = mission.forceSide };
				Profile.missions[mission.id] = progress;
			}
			else if (difficulty > progress.difficulty)
			{
				progress.difficulty = difficulty;
				progress.starsAmount = (StarsAmount)(stars - 1);
			}
			else if (difficulty == progress.difficulty && stars - 1 > (int)progress.starsAmount)
			{
				progress.starsAmount = (StarsAmount)(stars - 1);
			}
			progress.score = Math.Max(progress.score, score);
		}

		/// <summary>
		/// The missions that open the second and third hero slot of their side.
		/// </summary>
		private void OpenHeroSlots(MissionDM mission)
		{
			MissionsControlVarsDM vars = dm.missionsControlVarsDM;
			if (mission.id == vars.lightSideSecondSlotUnlock || mission.id == vars.darkSideSecondSlotUnlock)
			{
				Profile.basicUserData.heroSlots = Math.Max(Profile.basicUserData.heroSlots, 2);
			}
			if (mission.id == vars.lightSideThirdSlotUnlock || mission.id == vars.darkSideThirdSlotUnlock)
			{
				Profile.basicUserData.heroSlots = Math.Max(Profile.basicUserData.heroSlots, 3);
			}
		}
	}
}
