// Stand-in for the game server's user store: the one user's profile, kept while the server runs, and the rules that change it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
	/// <summary>
	/// The user's profile (UserProfile, the message the client merges) and its bookkeeping: a new
	/// user starts with the data model's initial rewards; energy refills over time as the client
	/// counts it; experience turns into levels through the data model's tables; prices and
	/// rewards come from the data model. Every answer carries the whole profile.
	/// </summary>
	public partial class Account
	{
		/// <summary>The user's id on the server (the sign-in service's id of its local user).</summary>
		public const int UserId = 10000001;

		private readonly ClientDataModel dm;
		/// <summary>A new user starts with the tutorial ended (the server's --tutorial-done option).</summary>
		private readonly bool tutorialDone;
		private int instanceCount;
		private int logins;

		/// <summary>The relics of the data model's relic tables, by id.</summary>
		private readonly Dictionary<string, RelicDM> relics = new Dictionary<string, RelicDM>();

		/// <summary>Wins of each mission, which turn its rewards.</summary>
		private readonly Dictionary<string, int> wins = new Dictionary<string, int>();

		public UserProfile Profile { get; private set; }

		public Account(ClientDataModel dataModel, bool tutorialDone = false)
		{
			dm = dataModel;
			this.tutorialDone = tutorialDone;
			Dictionary<string, RelicDM>[] relicTables =
			{
				dm.hDamageRelicDM, dm.hHpRelicDM, dm.hMSpeedRelicDM, dm.hASpeedRelicDM, dm.hArmorRelicDM, dm.hDodgeRelicDM,
				dm.hCChanceRelicDM, dm.hTreasureRelicDM, dm.tDamageRelicDM, dm.tASpeedRelicDM, dm.tCChanceRelicDM, dm.tTreasureRelicDM,
			};
			foreach (Dictionary<string, RelicDM> table in relicTables)
			{
				foreach (RelicDM relic in table.Values)
				{
					relics[relic.id] = relic;
				}
			}
			Profile = NewProfile();
		}

		public static long Now
		{
			get { return TimeUtility.DateTimeToMilliseconds(DateTime.UtcNow); }
		}

		/// <summary>
		/// The profile of a user who has just registered: guest, tutorial to play, no side chosen
		/// yet (neutral) and so no hero, one hero slot, full energy, level 1 towers of every class
		/// on both sides, and the data model's initial rewards. With tutorialDone, the tutorial is
		/// ended, so the client goes from the splash to side selection.
		/// </summary>
		private UserProfile NewProfile()
		{
			long now = Now;
			UserProfile profile = new UserProfile();
			profile.basicUserData = new BasicUserData
			{
				name = "Guest" + UserId,
				_id = UserId,
				currentForceSide = ForceSide.NEUTRAL,
				heroSlots = 1,
				isGuest = true,
				isNewUser = true,
				tutorialEnded = tutorialDone,
				registrationTs = now,
				lastEnergyRefilledTs = now,
			};
			profile.currencies = new Dictionary<string, int>();
			foreach (string currencyId in dm.currenciesDM.Keys)
			{
				profile.currencies[currencyId] = 0;
			}
			profile.currencies[KnownCurrency.playingEnergy.ToString()] = dm.generalConfigDM.maxAutoRefillEnergy;
			profile.heroes = new Dictionary<string, HeroInstance>();
			profile.relics = new Dictionary<string, RelicInstance>();
			profile.missions = new Dictionary<string, MissionProgress>();
			profile.towers = new Dictionary<ForceSide, ForceSideTowers>();
			foreach (ForceSide side in new[] { ForceSide.LIGHT_SIDE, ForceSide.DARK_SIDE })
			{
				profile.towers[side] = new ForceSideTowers
				{
					level = 1,
					xp = 0,
					towers = dm.towersDM.Values.Where(t => string.IsNullOrEmpty(t.required_TowerId)).Select(t => new TowerClassInfo { id = t.towerClass, relics = new RelicEquipSlot[0] }).ToArray(),
				};
			}
			profile.decks = new HeroDecks { lightSide = new string[0], darkSide = new string[0] };
			profile.activeConsumables = new ActiveConsumable[0];
			profile.enemiesCollection = new string[0];
			profile.achievements = new Dictionary<string, Achievement>();
			profile.missionRatings = new Dictionary<string, MissionRating>();
			profile.purchases = new Dictionary<string, Purchase>();
			profile.tutorialsViewed = new string[0];
			profile.promoCodesRedeemed = new string[0];
			Profile = profile;

			RewardSetDM initial;
			if (dm.specialRewardsDM.TryGetValue(dm.generalConfigDM.initial_RewardSetId, out initial))
			{
				Give(initial.rewardItems);
			}
			return profile;
		}

		/// <summary>The profile as bytes, to put it back when a request is refused.</summary>
		public byte[] Snapshot()
		{
			return ThriftUtility.SerializeBinary(ThriftFill.Complete(Profile));
		}

		public void Restore(byte[] snapshot)
		{
			Profile = ThriftUtility.DeserializeBinary<UserProfile>(snapshot, true);
		}

		/// <summary>
		/// The login's answer: the profile (no longer new after the first login) and the playing
		/// friends on each planet. A Facebook access token links the user to its Facebook account.
		/// </summary>
		public SessionLoginResponse Login(string facebookAccessToken)
		{
			logins++;
			Profile.basicUserData.isNewUser = logins == 1;
			RefillEnergy();
			LinkFacebook(facebookAccessToken);
			return new SessionLoginResponse { payload = FriendsOnWorlds(), user = Profile };
		}

		private DefaultResponse Answer()
		{
			return new DefaultResponse { user = Profile };
		}

		// ---- Currencies and energy ----

		private int Amount(string currencyId)
		{
			int amount;
			return Profile.currencies.TryGetValue(currencyId, out amount) ? amount : 0;
		}

		private void Add(string currencyId, int amount)
		{
			Profile.currencies[currencyId] = Amount(currencyId) + amount;
		}

		/// <summary>
		/// Takes an amount of a currency (or consumable); refused when the user has less.
		/// </summary>
		private void Spend(string currencyId, int amount)
		{
			if (amount <= 0)
			{
				return;
			}
			if (currencyId == KnownCurrency.playingEnergy.ToString())
			{
				RefillEnergy();
				if (Amount(currencyId) >= dm.generalConfigDM.maxAutoRefillEnergy)
				{
					// Refilling counts from the moment the energy drops below full.
					Profile.basicUserData.lastEnergyRefilledTs = Now;
				}
			}
			if (Amount(currencyId) < amount)
			{
				throw new Refusal(ErrorCode.Exception, "not enough " + currencyId + ": " + Amount(currencyId) + " < " + amount);
			}
			Add(currencyId, -amount);
			if (currencyId == KnownCurrency.virtualCoin.ToString())
			{
				Profile.basicUserData.totalHardCurrencySpent += amount;
			}
		}

		/// <summary>
		/// Energy comes back one point per missionEnergyReplenishRate milliseconds up to
		/// maxAutoRefillEnergy, counted as the client counts it.
		/// </summary>
		private void RefillEnergy()
		{
			string energyId = KnownCurrency.playingEnergy.ToString();
			int max = dm.generalConfigDM.maxAutoRefillEnergy;
			long rate = dm.generalConfigDM.missionEnergyReplenishRate;
			int energy = Amount(energyId);
			if (rate <= 0 || energy >= max)
			{
				return;
			}
			long last = Profile.basicUserData.lastEnergyRefilledTs;
			long recharges = Math.Max(0, (Now - last - 1000) / rate);
			Profile.currencies[energyId] = (int)Math.Min(max, energy + recharges);
			Profile.basicUserData.lastEnergyRefilledTs = last + recharges * rate;
		}

		// ---- Rewards ----

		private void Give(IEnumerable<RewardItem> rewards)
		{
			if (rewards == null)
			{
				return;
			}
			foreach (RewardItem reward in rewards)
			{
				Give(reward);
			}
		}

		/// <summary>
		/// Gives a reward: a currency or consumable amount, a hero (an owned hero evolves
		/// instead), a fully evolved hero, relics, or a pack of crystals.
		/// </summary>
		private void Give(RewardItem reward)
		{
			if (reward == null)
			{
				return;
			}
			switch (reward.rewardType)
			{
				case RewardType.CURRENCY:
				case RewardType.CONSUMABLE:
					Add(reward.rewardId, reward.rewardAmount);
					break;
				case RewardType.HERO:
					GiveHero(reward.rewardId, false);
					break;
				case RewardType.FULLY_EVOLVED_HERO:
					GiveHero(reward.rewardId, true);
					break;
				case RewardType.RELICS:
					for (int i = 0; i < Math.Max(1, reward.rewardAmount); i++)
					{
						GiveRelic(reward.rewardId);
					}
					break;
				case RewardType.ASC_POUCH:
					AscPackDM pack;
					if (dm.ascPacksDM.TryGetValue(reward.rewardId, out pack))
					{
						Add(KnownCurrency.virtualCoin.ToString(), pack.amount * Math.Max(1, reward.rewardAmount));
					}
					break;
			}
		}

		private string NewInstanceId(string prefix)
		{
			instanceCount++;
			return prefix + instanceCount.ToString("D6");
		}

		/// <summary>
		/// A hero the user does not own joins at level 1; an owned one evolves one upgrade level
		/// (up to its last), or all the way when fully evolved. Answers the hero's instance.
		/// </summary>
		private HeroInstance GiveHero(string heroId, bool fullyEvolved)
		{
			HeroDM heroDM;
			if (!dm.heroesDM.TryGetValue(heroId, out heroDM))
			{
				return null;
			}
			HeroInstance hero = Profile.heroes.Values.FirstOrDefault(h => h.heroId == heroId);
			if (hero == null)
			{
				hero = new HeroInstance { id = NewInstanceId("hero-"), heroId = heroId, relics = new RelicEquipSlot[0], level = 1, xp = UserProgression.HeroLevelToXp(dm, 1), upgradeLevel = 1 };
				Profile.heroes[hero.id] = hero;
			}
			else
			{
				hero.upgradeLevel = Math.Min(hero.upgradeLevel + 1, MaxUpgradeLevel(hero));
			}
			if (fullyEvolved)
			{
				hero.upgradeLevel = MaxUpgradeLevel(hero);
			}
			UpdateHeroStats(hero);
			return hero;
		}

		private RelicInstance GiveRelic(string relicId)
		{
			if (string.IsNullOrEmpty(relicId) || !relics.ContainsKey(relicId))
			{
				return null;
			}
			RelicInstance relic = new RelicInstance { id = NewInstanceId("relic-"), relicId = relicId, owner = string.Empty };
			Profile.relics[relic.id] = relic;
			return relic;
		}

		// ---- Heroes and towers ----

		private HeroInstance Hero(string instanceId)
		{
			HeroInstance hero;
			if (string.IsNullOrEmpty(instanceId) || !Profile.heroes.TryGetValue(instanceId, out hero))
			{
				throw new Refusal(ErrorCode.Exception, "no hero " + instanceId);
			}
			return hero;
		}

		private int MaxUpgradeLevel(HeroInstance hero)
		{
			HeroesLevelCapDM caps;
			if (dm.heroesLevelCapDM.TryGetValue(hero.heroId, out caps) && caps.data != null && caps.data.Length > 0)
			{
				return Math.Min(caps.data.Length, Math.Max(1, dm.heroesDM[hero.heroId].maxEvolutionLevel));
			}
			return Math.Max(1, dm.heroesDM[hero.heroId].maxEvolutionLevel);
		}

		/// <summary>The hero's level cap at its upgrade level.</summary>
		private int LevelCap(HeroInstance hero)
		{
			HeroesLevelCapDM caps;
			if (dm.heroesLevelCapDM.TryGetValue(hero.heroId, out caps) && caps.data != null && caps.data.Length > 0)
			{
				return caps.data[Math.Min(Math.Max(hero.upgradeLevel - 1, 0), caps.data.Length - 1)].levelCap;
			}
			return dm.entitiesControlVarsDM.heroesMaxLevel;
		}

		/// <summary>
		/// Adds experience to a hero; its level follows the experience table up to its level cap,
		/// where the experience stops too.
		/// </summary>
		private void AddHeroXp(HeroInstance hero, int xp)
		{
			int cap = LevelCap(hero);
			hero.xp = Math.Min(hero.xp + Math.Max(0, xp), UserProgression.HeroLevelToXp(dm, cap));
			hero.level = Math.Min(UserProgression.HeroXpToLevel(dm, hero.xp), cap);
			UpdateHeroStats(hero);
		}

		/// <summary>The hero's attack and hit points at its level, as the client computes them.</summary>
		private void UpdateHeroStats(HeroInstance hero)
		{
			HeroDM heroDM = dm.heroesDM[hero.heroId];
			EntitiesControlVarsDM vars = dm.entitiesControlVarsDM;
			hero.attack = UserProfile.CalculateCurveValueInt(heroDM.minDamage, heroDM.maxDamage, vars.heroesMaxLevel, hero.level, vars.heroesDamageCurveMod);
			hero.hp = UserProfile.CalculateCurveValueInt(heroDM.minBaseHP, heroDM.maxBaseHP, vars.heroesMaxLevel, hero.level, vars.heroesHpCurveMod);
		}

		/// <summary>
		/// Adds experience to a side's towers; their level follows the tower table up to the tower
		/// level cap.
		/// </summary>
		private void AddTowerXp(ForceSide side, int xp)
		{
			ForceSideTowers towers;
			if (!Profile.towers.TryGetValue(side, out towers))
			{
				return;
			}
			int cap = dm.entitiesControlVarsDM.towerLevelCap;
			towers.xp = Math.Min(towers.xp + Math.Max(0, xp), UserProgression.TowerLevelToXp(dm, cap));
			towers.level = Math.Max(towers.level, Math.Min(UserProgression.TowerXpToLevel(dm, towers.xp), cap));
		}

		private ForceSide Side
		{
			get { return Profile.basicUserData.currentForceSide == ForceSide.DARK_SIDE ? ForceSide.DARK_SIDE : ForceSide.LIGHT_SIDE; }
		}

		private void AddSeenEnemies(IEnumerable<string> enemyIds)
		{
			if (enemyIds == null)
			{
				return;
			}
			Profile.enemiesCollection = Profile.enemiesCollection.Union(enemyIds.Where(id => dm.enemiesDM.ContainsKey(id))).ToArray();
		}

		private void CountPurchase(string sku)
		{
			Purchase purchase;
			if (!Profile.purchases.TryGetValue(sku, out purchase))
			{
				purchase = new Purchase();
				Profile.purchases[sku] = purchase;
			}
			purchase.amount++;
		}

		private int Purchases(string sku)
		{
			Purchase purchase;
			return Profile.purchases.TryGetValue(sku, out purchase) ? purchase.amount : 0;
		}
	}
}
