// Stand-in for the game server's data model: currencies, items, store offers, relics, experience tables and settings.
using System.Collections.Generic;

namespace GameServer
{
	public static partial class DataModelBuilder
	{
		/// <summary>The reward set a new player starts with.</summary>
		public const string InitialRewardSetId = "RS_INITIAL";

		private static void AddEconomy(ClientDataModel model)
		{
			Currency(model, "softCurrency", "Credits");
			Currency(model, "virtualCoin", "Crystals");
			Currency(model, "playingEnergy", "Energy");
			Currency(model, "EPBoost", "Boosters");
			Currency(model, EventTicketsId, "Tickets");

			model.consumablesDM["CONS_BOMB"] = new ConsumableDM { id = "CONS_BOMB", skillId = "SK_CONS_BOMB", storeIndex = 1, asset2dOn = "Icons/CONS_BOMB_On", asset2dOff = "Icons/CONS_BOMB_Off" };
			model.consumablesDM["CONS_FREEZE"] = new ConsumableDM { id = "CONS_FREEZE", skillId = "SK_CONS_FREEZE", storeIndex = 2, asset2dOn = "Icons/CONS_FREEZE_On", asset2dOff = "Icons/CONS_FREEZE_Off" };
			// The support card the tutorial's battle offers (one, while the tutorial runs): a bombardment. No store
			// sells it (store index 0), so neither the pre-battle boosters nor the battle list it after the tutorial.
			model.consumablesDM["AB001"] = new ConsumableDM { id = "AB001", skillId = "SK_CONS_BOMB", storeIndex = 0, asset2dOn = "Icons/AB001_On", asset2dOff = "Icons/AB001_Off" };
			model.passiveItemsDM["PI_CREDITS"] = new PassiveItemDM { id = "PI_CREDITS", skillId = "SK_PASSIVE_CREDITS", cost = 50, storeIndex = 1 };
			model.passiveItemsDM["PI_XP"] = new PassiveItemDM { id = "PI_XP", skillId = "SK_PASSIVE_XP", cost = 80, storeIndex = 2 };

			// Store offers, paid in soft currency or (crystals) hard currency, and what each gives.
			model.consumableStoreDM1["OFFER_BOMB_1"] = Offer("OFFER_BOMB_1", "RS_BOMB_1", 100, 0, 1);
			model.consumableStoreDM1["OFFER_BOMB_5"] = Offer("OFFER_BOMB_5", "RS_BOMB_5", 0, 10, 2);
			model.consumableStoreDM2["OFFER_FREEZE_1"] = Offer("OFFER_FREEZE_1", "RS_FREEZE_1", 120, 0, 1);
			model.consumableStoreDM2["OFFER_FREEZE_5"] = Offer("OFFER_FREEZE_5", "RS_FREEZE_5", 0, 12, 2);
			model.energyStoreDM["OFFER_ENERGY_5"] = Offer("OFFER_ENERGY_5", "RS_ENERGY_5", 0, 5, 1);
			model.softCurrencyStoreDM["OFFER_CREDITS_500"] = Offer("OFFER_CREDITS_500", "RS_CREDITS_500", 0, 10, 1);
			model.softCurrencyStoreDM["OFFER_CREDITS_1500"] = Offer("OFFER_CREDITS_1500", "RS_CREDITS_1500", 0, 25, 2);
			model.storeRewardsDM["RS_BOMB_1"] = Rewards(Reward(RewardType.CONSUMABLE, "CONS_BOMB", 1));
			model.storeRewardsDM["RS_BOMB_5"] = Rewards(Reward(RewardType.CONSUMABLE, "CONS_BOMB", 5));
			model.storeRewardsDM["RS_FREEZE_1"] = Rewards(Reward(RewardType.CONSUMABLE, "CONS_FREEZE", 1));
			model.storeRewardsDM["RS_FREEZE_5"] = Rewards(Reward(RewardType.CONSUMABLE, "CONS_FREEZE", 5));
			model.storeRewardsDM["RS_ENERGY_5"] = Rewards(Reward(RewardType.CURRENCY, "playingEnergy", 5));
			model.storeRewardsDM["RS_CREDITS_500"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 500));
			model.storeRewardsDM["RS_CREDITS_1500"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 1500));
			model.energyStoreDM["OFFER_ENERGY_2"] = Offer("OFFER_ENERGY_2", "RS_ENERGY_2", 200, 0, 2);
			model.storeRewardsDM["RS_ENERGY_2"] = Rewards(Reward(RewardType.CURRENCY, "playingEnergy", 2));
			// Event tickets, the currency an event's challenges cost (no event runs in this model).
			model.eventCurrencyStoreDM["OFFER_TICKETS_3"] = Offer("OFFER_TICKETS_3", "RS_TICKETS_3", 300, 0, 1);
			model.eventCurrencyStoreDM["OFFER_TICKETS_10"] = Offer("OFFER_TICKETS_10", "RS_TICKETS_10", 0, 15, 2);
			model.storeRewardsDM["RS_TICKETS_3"] = Rewards(Reward(RewardType.CURRENCY, EventTicketsId, 3));
			model.storeRewardsDM["RS_TICKETS_10"] = Rewards(Reward(RewardType.CURRENCY, EventTicketsId, 10));

			// The first win of each day earns a bonus (the server's FirstWinMultiplier); the screens
			// that tell of it load their first-win icon.
			model.featuresDM["FIRSTWIN"] = new FeatureDM { id = "FIRSTWIN", featureType = FeatureType.FIRSTWIN, minimumBinaryVersion = Server.MinimumClientVersion, enabledAndroid = true, enablediOS = true, enabledAmazon = true };
			foreach (string icon in new[] { "FirstWinIcon", "FirstWinSmall", "FirstWinSideSelection", "FirstWinStartMission" })
			{
				model.generalAssetsDM[icon] = new AssetScreenDM { assetName = "FirstWin/" + icon, bundleId = UiBundle };
			}

			// The first-purchase offer of each side: a new player may buy one of them once, in
			// crystals, within ftupDurationInHours of registering.
			model.featuresDM["FTUP"] = new FeatureDM { id = "FTUP", featureType = FeatureType.FTUP, minimumBinaryVersion = Server.MinimumClientVersion, enabledAndroid = true, enablediOS = true, enabledAmazon = true };
			model.ftupStoreDM["FTUP_LIGHT"] = FirstPurchase("FTUP_LIGHT", ForceSide.LIGHT_SIDE, "RS_FTUP");
			model.ftupStoreDM["FTUP_DARK"] = FirstPurchase("FTUP_DARK", ForceSide.DARK_SIDE, "RS_FTUP");
			model.storeRewardsDM["RS_FTUP"] = Rewards(Reward(RewardType.CURRENCY, "softCurrency", 3000), Reward(RewardType.CONSUMABLE, "CONS_BOMB", 3));

			// A promotion shown before the planet map to players whose heroes reach level 2, at
			// most twice and a day apart.
			model.promotionsDM["PROMO_HEROES"] = new PromotionDM { id = "PROMO_HEROES", assetName = "Promotions/PROMO_HEROES", bundleId = UiBundle, priority = 1, minLvl = 2, maxLvl = 10, maxTimes = 2, frequency = 86400000 };

			// Crystal packs sold by the platform's bank.
			model.hardCurrencyStoreDM["crystals_pack_small"] = new HardCurrencyOfferDM { assetName = "Store/CrystalsSmall", bundleId = UiBundle, sortIndex = 1 };
			model.hardCurrencyStoreDM["crystals_pack_large"] = new HardCurrencyOfferDM { assetName = "Store/CrystalsLarge", bundleId = UiBundle, sortIndex = 2, bonus = true };
			model.ascPacksDM["crystals_pack_small"] = new AscPackDM { amount = 50 };
			model.ascPacksDM["crystals_pack_large"] = new AscPackDM { amount = 300 };

			// One hero box per side: soft currency or crystals; each buy gives one of its heroes
			// (a hero already owned evolves instead). The first hero of a box is the one a player
			// gets on first choosing the side.
			model.heroStoreDM["GACHA_LIGHT"] = Gacha("GACHA_LIGHT", ForceSide.LIGHT_SIDE, "GS_LIGHT", 1);
			model.heroStoreDM["GACHA_DARK"] = Gacha("GACHA_DARK", ForceSide.DARK_SIDE, "GS_DARK", 1);
			model.gachaSetsDM["GS_LIGHT"] = new GachaSetDM { rewardSetId = "RS_GACHA_LIGHT" };
			model.gachaSetsDM["GS_DARK"] = new GachaSetDM { rewardSetId = "RS_GACHA_DARK" };
			model.gachaRewardsDM["RS_GACHA_LIGHT"] = Rewards(Reward(RewardType.HERO, "HD0001", 1), Reward(RewardType.HERO, "HD0002", 1), Reward(RewardType.HERO, "HD0003", 1));
			model.gachaRewardsDM["RS_GACHA_DARK"] = Rewards(Reward(RewardType.HERO, "HD0004", 1), Reward(RewardType.HERO, "HD0005", 1));

			// Relics: two for heroes, two for towers. A percentage is the fraction added to the
			// stat's factor (0.05: +5%).
			Relic(model.hDamageRelicDM, "RL_H_DMG_1", RelicType.HERO, RelicModifierType.DAMAGE, 0.05f);
			Relic(model.hHpRelicDM, "RL_H_HP_1", RelicType.HERO, RelicModifierType.HP, 0.1f);
			Relic(model.tDamageRelicDM, "RL_T_DMG_1", RelicType.TOWER, RelicModifierType.DAMAGE, 0.05f);
			Relic(model.tASpeedRelicDM, "RL_T_ASPD_1", RelicType.TOWER, RelicModifierType.ASPEED, 0.05f);
			model.relicRaritiesDM[(RelicRarity)0] = new RelicRarityDM { price = 25 };

			// What a new player starts with: credits, a few consumables and a relic of each kind to
			// equip (the first hero of a side comes when the side is first chosen).
			model.specialRewardsDM[InitialRewardSetId] = Rewards(
				Reward(RewardType.CURRENCY, "softCurrency", 500),
				Reward(RewardType.CONSUMABLE, "CONS_BOMB", 2),
				Reward(RewardType.CONSUMABLE, "CONS_FREEZE", 1),
				Reward(RewardType.RELICS, "RL_H_DMG_1", 1),
				Reward(RewardType.RELICS, "RL_T_DMG_1", 1));
		}

		private static void Currency(ClientDataModel model, string id, string name)
		{
			model.currenciesDM[id] = new CurrencyDM { id = id, name = name, assetName = "Icons/Currency_" + id, bundleId = UiBundle };
		}

		/// <summary>The currency id of the event tickets.</summary>
		public const string EventTicketsId = "eventTickets";

		private static FTUPStoreOfferDM FirstPurchase(string sku, ForceSide side, string rewardSetId)
		{
			return new FTUPStoreOfferDM { id = sku, sKU = sku, forceSide = side, sortIndex = 1, offerType = "FTUP", hardCurrencyCost = 20, limitPerUser = 1, rewardSetId = rewardSetId };
		}

		private static StoreOfferDM Offer(string sku, string rewardSetId, int softCost, int hardCost, int sortIndex)
		{
			return new StoreOfferDM
			{
				sKU = sku,
				rewardSetId = rewardSetId,
				softCurrencyCost = softCost,
				hardCurrencyCost = hardCost,
				softCurrencySaleCost = softCost,
				hardCurrencySaleCost = hardCost,
				limitPerUser = 0,
				sortIndex = sortIndex,
				assetName = "Store/" + sku,
				bundleId = UiBundle,
			};
		}

		private static GachaOfferDM Gacha(string id, ForceSide side, string gachaSetId, int sortIndex)
		{
			return new GachaOfferDM
			{
				id = id,
				sKU = id,
				gachaSetId = gachaSetId,
				currencyAlternatives = new[]
				{
					new CurrencyAlternativeDM { currencyId = "softCurrency", amount = 1000, saleAmount = 1000 },
					new CurrencyAlternativeDM { currencyId = "virtualCoin", amount = 30, saleAmount = 30 },
				},
				assetName = "Store/Boxes/" + id,
				eventAssetName = "Store/Boxes/" + id + "_Event",
				fullInfoAssetName = "Store/" + id + "_Info",
				fullEventInfoAssetName = "Store/" + id + "_EventInfo",
				forceSide = side,
				sortIndex = sortIndex,
				softCurrencyCost = 1000,
				limitPerUser = 0,
				bundleId = UiBundle,
				eventBundleId = UiBundle,
				infoBundle = UiBundle,
				eventInfoBundle = UiBundle,
			};
		}

		private static void Relic(Dictionary<string, RelicDM> table, string id, RelicType type, RelicModifierType modifier, float value)
		{
			table[id] = new RelicDM
			{
				id = id,
				relicType = type,
				relicRarity = (RelicRarity)0,
				levelRequirement = 1,
				relicChunks = new[] { new RelicChunkDM { relicModifierType = modifier, amountType = AmountType.PERCENTAGE, value = value } },
			};
		}

		/// <summary>
		/// Experience per hero level (1 to 10) and tower level (1 to 5), the crystals a tower level
		/// costs, the fast level-up steps and their crystal costs per level.
		/// </summary>
		private static void AddProgression(ClientDataModel model)
		{
			int[] heroXp = { 0, 100, 250, 450, 700, 1000, 1400, 1900, 2500, 3200 };
			// Key "0" is not a level; key n holds the experience at which level n starts.
			model.heroesXPRequirementsDM["0"] = new HeroXPRequirementDM();
			for (int level = 1; level <= heroXp.Length; level++)
			{
				int previous = level > 1 ? heroXp[level - 2] : 0;
				model.heroesXPRequirementsDM[level.ToString()] = new HeroXPRequirementDM { deltaXP = heroXp[level - 1] - previous, cumulativeXP = heroXp[level - 1] };
			}

			int[] towerXp = { 0, 300, 800, 1500, 2500 };
			model.towersXPRequirementsDM["0"] = new TowerXPRequirementDM();
			for (int level = 1; level <= towerXp.Length; level++)
			{
				int previous = level > 1 ? towerXp[level - 2] : 0;
				model.towersXPRequirementsDM[level.ToString()] = new TowerXPRequirementDM { deltaXP = towerXp[level - 1] - previous, cumulativeXP = towerXp[level - 1], hardCurrencyCost = 10 * (level - 1) };
			}

			model.fastLevelUpStepsDM["STEP_1"] = new FastLevelUpStepsDM { stepId = "STEP_1", order = 1, levels = 1, totalSeconds = 60 };
			model.fastLevelUpStepsDM["STEP_3"] = new FastLevelUpStepsDM { stepId = "STEP_3", order = 2, levels = 3, totalSeconds = 180 };
			model.fastLevelUpStepsDM["STEP_MAX"] = new FastLevelUpStepsDM { stepId = "STEP_MAX", order = 3, levels = -1, totalSeconds = 600 };
			for (int level = 1; level <= heroXp.Length; level++)
			{
				model.fastLevelUpBaseCostDM[level.ToString()] = new FastLevelUpBaseCostDM { level = level.ToString(), baseValue = 2 * level };
			}
		}

		private static void AddConfiguration(ClientDataModel model)
		{
			model.entitiesControlVarsDM = new EntitiesControlVarsDM
			{
				heroesMaxLevel = 10,
				heroesDamageCurveMod = 1f,
				heroesHpCurveMod = 1f,
				heroDisengageTime = 2f,
				enemiesMaxLevel = 10,
				enemiesDamageCurveMod = 1f,
				enemiesHpCurveMod = 1f,
				spawnsMaxLevel = 5,
				spawnsMaxHpFactor = 5,
				spawnsDamageCurveMod = 1f,
				spawnsHpCurveMod = 1f,
				spawnDisengageTime = 2f,
				towersMaxLevel = 5,
				towerLevelCap = 5,
				towersDamageCurveMod = 1f,
			};

			model.missionsControlVarsDM = new MissionsControlVarsDM
			{
				maxDifficultyLevel = 3,
				lightSideSecondSlotUnlock = "C01W01M02",
				lightSideThirdSlotUnlock = "C01W01M03",
				darkSideSecondSlotUnlock = string.Empty,
				darkSideThirdSlotUnlock = string.Empty,
				maxCoinsPerEarlyWave = 20,
				wavePreviewDuration = 3f,
			};

			model.generalConfigDM = new GeneralConfigDM
			{
				maxLoadedAssetBundles = 20,
				initial_RewardSetId = InitialRewardSetId,
				heroSecondSlotPrice = 50,
				heroThirdSlotPrice = 100,
				inboxRefreshInterval = 300,
				missionEnergyReplenishRate = 300000,
				maxAutoRefillEnergy = 5,
				maxPurchasableEnergy = 20,
				maxRelicsAmount = 50,
				messageExpiration = 604800000,
				minNameLength = 3,
				maxNameLength = 12,
				inboxGift = 1,
				timeToGiveEnergy = 86400,
				timeToGiveReinforcement = 86400,
				facebookResendDelayTime = 86400000,
				energyAndReinforcementsFbObjectId = 1000000000000100,
				pointsToRankUp = 100,
				batchRewardsRefresh = 60,
				androidMinBinaryVersion = Server.MinimumClientVersion,
				iosMinBinaryVersion = Server.MinimumClientVersion,
				amazonMinBinaryVersion = Server.MinimumClientVersion,
				maxInboxMessages = 50,
				maxHeroCollection = 50,
				termsOfUseURL = "http://127.0.0.1/terms",
				privacyPolicyURL = "http://127.0.0.1/privacy",
				supportURL = "http://127.0.0.1/support",
				androidStoreUrl = "http://127.0.0.1/store",
				iosStoreUrl = "http://127.0.0.1/store",
				amazonStoreUrl = "http://127.0.0.1/store",
				additionalWaveSpeedUpTime = 5,
				enableAndroidMonetization = true,
				enableiOSMonetization = true,
				ftupDurationInHours = 48,
				ftupBannerAssetName = "Store/FTUP_Banner",
				ftupBannerBundleId = UiBundle,
				ftupIconAssetName = "Store/FTUP_Icon",
				ftupIconBundleId = UiBundle,
				maxRateThisAppIntents = 3,
				defaultSpawnMaxDistanceFromCaster = 2f,
				orbitalBombardmentConsumableId = "CONS_BOMB",
				ionBombardmentConsumableId = string.Empty,
				fortifyBaseConsumableId = string.Empty,
				protonTorpedoesConsumableId = string.Empty,
			};

			model.storeControlVariables = new StoreControlVariablesDM();
			model.rewardsGeneralConfigDM = new RewardsGeneralConfigDM();
			model.eventControlVarsDM = new EventControlVarsDM { missionGateLS = "C01W01M03", missionGateDS = "C01W01M03" };
			model.arenaControlVarsDM = new ArenaControlVarsDM { frenzyMultiplierPerKill = 1f, enemiesMaxLevel = 10, enemiesEventPointsCurveMod = 1f };

			model.assetBundlesDM[UiBundle] = new AssetBundleDM();
			model.assetBundlesDM[HeroBundle] = new AssetBundleDM();
			model.assetBundlesDM[TowerBundle] = new AssetBundleDM();
			model.assetBundlesDM[EnemyBundle] = new AssetBundleDM();
			model.assetBundlesDM[WorldBundle] = new AssetBundleDM();
			model.assetBundlesDM[TutorialBundle] = new AssetBundleDM();
			model.assetBundlesDM[SoundBundle] = new AssetBundleDM();
		}
	}
}
