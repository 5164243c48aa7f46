// Stand-in for the game server's data model: the enemies, towers, troops, heroes and skills of the small world.
namespace GameServer
{
	public static partial class DataModelBuilder
	{
		private static void AddEnemies(ClientDataModel model)
		{
			model.enemiesDM["EN_TROOPER"] = Enemy("EN_TROOPER", Size.SMALL, AttackType.RANGE, 40, 160, 4, 16, 40f, 5, 1, false);
			model.enemiesDM["EN_ROBOT"] = Enemy("EN_ROBOT", Size.MEDIUM, AttackType.MELEE, 90, 360, 8, 32, 30f, 8, 1, false);
			model.enemiesDM["EN_SCOUT"] = Enemy("EN_SCOUT", Size.SMALL, AttackType.RANGE, 30, 120, 3, 12, 60f, 6, 1, true);
			model.enemiesDM["EN_STRIDER"] = Enemy("EN_STRIDER", Size.LARGE, AttackType.ARTILLERY, 600, 2400, 30, 120, 20f, 40, 5, false);
			// The strider (missions after the first): its war cry, two troopers called at half health,
			// a blast at those who hold it in a fight.
			model.enemiesDM["EN_STRIDER"].skillIds = new[] { "SK_TIME_AURA", "SK_ENEMIES", "SK_ON_BATTLE_HIT" };

			model.headquartersDM["HQ_PLAYER"] = new HeadQuartersEntityDM { assetName = "Entities/HQ/Player", maxBaseHP = 1000, detectionRange = 100f, bundleId = WorldBundle };
			model.headquartersDM["HQ_ENEMY"] = new HeadQuartersEntityDM { assetName = "Entities/HQ/Enemy", maxBaseHP = 1500, detectionRange = 100f, bundleId = WorldBundle };
		}

		/// <summary>
		/// An enemy of the dark side, with its hit points and damage at level 1 and at the highest
		/// enemy level. Speeds, ranges and sizes of the battle are in map units (a map is 1024 by 768).
		/// </summary>
		private static EnemyDM Enemy(string id, Size size, AttackType attackType, int minHp, int maxHp, int minDamage, int maxDamage, float speed, int coinDrop, int defensePointsTaken, bool flier)
		{
			return new EnemyDM
			{
				id = id,
				assetName = "Entities/Enemies/" + id,
				bundleId = EnemyBundle,
				skillIds = new string[0],
				portraitAssetName = "Portraits/" + id,
				forceSide = ForceSide.DARK_SIDE,
				behaviourType = BehaviourType.NORMAL,
				size = size,
				minBaseHP = minHp,
				maxBaseHP = maxHp,
				minDamage = minDamage,
				maxDamage = maxDamage,
				armor = size == Size.LARGE ? 0.3f : 0f,
				attackSpeed = 1f,
				movementSpeed = speed,
				detectionRange = attackType == AttackType.MELEE ? 40f : 120f,
				isFlier = flier,
				useAutoAttack = true,
				attackType = attackType,
				special_AttackType = AttackType.NONE,
				normalAttackBulletSpeed = 400f,
				specialAttackBulletSpeed = 400f,
				coinDrop = coinDrop,
				energyCdr = 1f,
				defensePointsTaken = defensePointsTaken,
				metaGameBundleId = UiBundle,
				enemyCollectionAmount = 10,
				isVisibleInCollection = true,
			};
		}

		private static void AddTowers(ClientDataModel model)
		{
			model.towersDM["TW_RANGE_1"] = Tower("TW_RANGE_1", null, TowerClass.RANGE, TowerType.RANGE, AttackType.RANGE, 10, 40, 150f, 1f, 70, 50, 1);
			model.towersDM["TW_RANGE_2"] = Tower("TW_RANGE_2", "TW_RANGE_1", TowerClass.RANGE, TowerType.RANGE, AttackType.RANGE, 18, 70, 170f, 1.2f, 110, 130, 1);
			model.towersDM["TW_SPAWNER_1"] = Tower("TW_SPAWNER_1", null, TowerClass.SPAWNER, TowerType.SPAWNER, AttackType.MELEE, 0, 0, 110f, 1f, 80, 55, 1);
			model.towersDM["TW_SPAWNER_2"] = Tower("TW_SPAWNER_2", "TW_SPAWNER_1", TowerClass.SPAWNER, TowerType.SPAWNER, AttackType.MELEE, 0, 0, 120f, 1f, 120, 140, 1);
			model.towersDM["TW_ARTILLERY_1"] = Tower("TW_ARTILLERY_1", null, TowerClass.ARTILLERY, TowerType.MULTITARGETRANGE, AttackType.ARTILLERY, 20, 80, 180f, 0.5f, 100, 70, 3);
			model.towersDM["TW_ARTILLERY_2"] = Tower("TW_ARTILLERY_2", "TW_ARTILLERY_1", TowerClass.ARTILLERY, TowerType.MULTITARGETRANGE, AttackType.ARTILLERY, 35, 140, 200f, 0.6f, 150, 175, 3);
			foreach (string id in new[] { "TW_SPAWNER_1", "TW_SPAWNER_2" })
			{
				TowerDM tower = model.towersDM[id];
				tower.spawnEntityId = id == "TW_SPAWNER_1" ? "SP_TROOPER_1" : "SP_TROOPER_2";
				tower.spawnAmount = id == "TW_SPAWNER_1" ? 2 : 3;
				tower.spawnDelay = 8f;
				tower.targetsAmount = tower.spawnAmount;
			}

			model.spawnsDM["SP_TROOPER_1"] = Spawn("SP_TROOPER_1", 60, 240, 4, 16);
			model.spawnsDM["SP_TROOPER_2"] = Spawn("SP_TROOPER_2", 90, 360, 6, 24);
			// The skills of the mortar's and the barracks' second levels and of the veterans (the first
			// mission's scripted runs upgrade only the range tower).
			model.towersDM["TW_ARTILLERY_2"].skillId = "SK_TIME_BURN";
			model.towersDM["TW_SPAWNER_2"].skillId = "SK_TIME_RALLY";
			model.spawnsDM["SP_TROOPER_2"].skillId = "SK_ON_HIT_STUN";
		}

		/// <summary>
		/// A tower of a class (the one its player side's faction shows), its damage at level 1 and
		/// at the highest tower level, its build cost and its sell price.
		/// </summary>
		private static TowerDM Tower(string id, string required, TowerClass towerClass, TowerType towerType, AttackType attackType, int minDamage, int maxDamage, float range, float attackSpeed, int buildCost, int sellPrice, int targets)
		{
			// Spawner towers (barracks) have a look of their own, apart from the turrets.
			string folder = towerType == TowerType.SPAWNER ? "Entities/Spawners/" : "Entities/Towers/";
			TowerDM tower = new TowerDM
			{
				id = id,
				towerType = towerType,
				minDamage = minDamage,
				maxDamage = maxDamage,
				detectionRange = range,
				attackSpeed = attackSpeed,
				buildCost = buildCost,
				sellPrice = sellPrice,
				entityRadius = 25f,
				attackerSlots = 2,
				attackType = attackType,
				targetsAmount = targets,
				bulletSpeed = 500f,
				icon = "Icons/" + id,
				republicBundleId = TowerBundle,
				republicAssetName = folder + "Republic/" + id,
				separatistsBundleId = TowerBundle,
				separatistsAssetName = folder + "Separatists/" + id,
				rebelsBundleId = TowerBundle,
				rebelsAssetName = folder + "Rebels/" + id,
				empireBundleId = TowerBundle,
				empireAssetName = folder + "Empire/" + id,
			};
			tower.required_TowerId = required;
			tower.towerClass = towerClass;
			tower.useAutoAttack = towerType != TowerType.SPAWNER;
			tower.delayBetweenShots = 0.1f;
			tower.onFireNormal_attackSoundId = towerType == TowerType.SPAWNER ? null : "SND_LASER";
			tower.buildSfxGeneralSoundId = "SFX_TOWER_BUILD";
			tower.upgradeSfxGeneralSoundId = "SFX_TOWER_UPGRADE";
			tower.sellSfxGeneralSoundId = "SFX_TOWER_SELL";
			return tower;
		}

		/// <summary>
		/// The troops a spawner tower sends out, with hit points and damage at level 1 and at the
		/// highest troop level.
		/// </summary>
		private static SpawnEntityDM Spawn(string id, int minHp, int maxHp, int minDamage, int maxDamage)
		{
			SpawnEntityDM spawn = new SpawnEntityDM
			{
				id = id,
				assetName = "Entities/Spawns/" + id,
				bundleId = TowerBundle,
				minBaseHP = minHp,
				maxBaseHP = maxHp,
				minDamage = minDamage,
				maxDamage = maxDamage,
				attackSpeed = 1f,
				criticalChance = 0.05f,
				criticalDamage = 2,
				movementSpeed = 60f,
				attackType = AttackType.MELEE,
				entityRadius = 15f,
				detectionRange = 50f,
				special_AttackType = AttackType.NONE,
				normalAttackBulletSpeed = 400f,
				specialAttackBulletSpeed = 400f,
				republicBundleId = TowerBundle,
				republicAssetName = "Entities/Spawns/Republic/" + id,
				separatistsBundleId = TowerBundle,
				separatistsAssetName = "Entities/Spawns/Separatists/" + id,
				rebelsBundleId = TowerBundle,
				rebelsAssetName = "Entities/Spawns/Rebels/" + id,
				empireBundleId = TowerBundle,
				empireAssetName = "Entities/Spawns/Empire/" + id,
			};
			spawn.spawnRelocationType = SpawnRelocationType.STAY_IN_AREA;
			return spawn;
		}

		private static void AddHeroes(ClientDataModel model)
		{
			AddHero(model, "HD0001", ForceSide.LIGHT_SIDE, Faction.REBELS, AttackType.RANGE, Quality.Basic, "SK_HERO_BLAST", "SK_HERO_BLAST_2");
			AddHero(model, "HD0002", ForceSide.LIGHT_SIDE, Faction.REBELS, AttackType.MELEE, Quality.Basic, "SK_HERO_STUN", "SK_HERO_STUN");
			AddHero(model, "HD0003", ForceSide.LIGHT_SIDE, Faction.REPUBLIC, AttackType.RANGE, Quality.Premium, "SK_HERO_DEPLOY", "SK_HERO_DEPLOY");
			AddHero(model, "HD0004", ForceSide.DARK_SIDE, Faction.EMPIRE, AttackType.MELEE, Quality.Basic, "SK_TOUCH_HIT", "SK_TOUCH_HIT");
			AddHero(model, "HD0005", ForceSide.DARK_SIDE, Faction.SEPARATISTS, AttackType.RANGE, Quality.Premium, "SK_FLY_ATTACK", "SK_FLY_ATTACK");

			// HD0001 to HD0003 are the heroes the second tutorial mission lends. Vale (HD0001) and
			// Rynn (HD0002) fight better together, and Vale on the planet C01W01 (a percentage is the
			// fraction added to the stat's factor: 0.1 is +10%).
			model.heroSynergyDM["SYN_HD0001_HD0002"] = new HeroSynergyDM { heroId = "HD0001", partnerHeroId = "HD0002", synergyType = SynergyType.DAMAGE, amountType = AmountType.PERCENTAGE, value = 0.1f };
			model.planetSynergyDM["PSYN_HD0001_C01W01"] = new PlanetSynergyDM { heroId = "HD0001", worldId = WorldId, synergyType = SynergyType.ARMOR, amountType = AmountType.PERCENTAGE, value = 0.1f };
		}

		/// <summary>
		/// A hero with its stats at level 1 and at the highest hero level, its level caps per
		/// evolution (5, 8 and 10, the last evolution bringing the stronger skill) and the price
		/// factors of its fast level-ups.
		/// </summary>
		private static void AddHero(ClientDataModel model, string id, ForceSide side, Faction faction, AttackType attackType, Quality quality, string skill, string evolvedSkill)
		{
			bool melee = attackType == AttackType.MELEE;
			HeroDM hero = new HeroDM
			{
				id = id,
				assetName = "Entities/Heroes/" + id,
				bundleId = HeroBundle,
				forceSide = side,
				minBaseHP = melee ? 300 : 200,
				maxBaseHP = melee ? 1500 : 1000,
				minDamage = melee ? 15 : 20,
				maxDamage = melee ? 75 : 100,
				armor = melee ? 0.2f : 0.1f,
				dodge = 0.05f,
				attackSpeed = 1f,
				criticalChance = 0.1f,
				criticalDamage = 2,
				hpRegenerationRate = 0.05f,
				energyRegenerationRate = 1f,
				movementSpeed = 80f,
				treasureFind = 0f,
				respawnTime = 10,
				detectionRange = melee ? 50f : 130f,
				attackerSlots = 3,
				entityRadius = 20f,
				attackType = attackType,
				special_AttackType = AttackType.NONE,
				normalAttackBulletSpeed = 500f,
				specialAttackBulletSpeed = 500f,
				maxEvolutionLevel = 3,
				portraitAssetName = "Portraits/" + id,
				metaGameAsset = "MetaGame/Heroes/" + id,
				croppedMetaGameAsset = "MetaGame/Heroes/" + id + "_Cropped",
				metaGameBundleId = UiBundle,
				faction = faction,
			};
			hero.useAutoAttack = true;
			hero.onFireNormal_attackSoundId = melee ? null : "SND_LASER";
			hero.theaterAssetName = "MetaGame/Theaters/" + id;
			hero.theaterBundleId = UiBundle;
			model.heroesDM[id] = hero;

			model.heroesLevelCapDM[id] = new HeroesLevelCapDM
			{
				quality = quality,
				maxLevel = 10,
				data = new[]
				{
					new HeroLevelCapDataDM { skillId = skill, levelCap = 5 },
					new HeroLevelCapDataDM { skillId = skill, levelCap = 8 },
					new HeroLevelCapDataDM { skillId = evolvedSkill, levelCap = 10 },
				},
			};

			model.fastLevelUpSetupDM[id] = new FastLevelUpSetupDM
			{
				fastLevelUpMultiplicators = new[]
				{
					new FastLevelUpMultiplicatorDM { baseMulti = 1f, saleMulti = 1f },
					new FastLevelUpMultiplicatorDM { baseMulti = 0.9f, saleMulti = 1f },
					new FastLevelUpMultiplicatorDM { baseMulti = 0.8f, saleMulti = 1f },
				},
			};
		}

		/// <summary>
		/// The skills of the heroes (a blast on the enemies around, a strike that stuns), of the
		/// consumables (a bombardment where the player taps, a freeze that slows every enemy) and
		/// of the passive items (more credits at the start, more experience at the end), with
		/// their effects, amounts, statuses, triggers, scopes, visual effects and sounds.
		/// </summary>
		private static void AddSkills(ClientDataModel model)
		{
			Amount(model, "AM_HERO_BLAST", AmountType.PERCENTAGE, 2.5f, AmountReference.SELF);
			Amount(model, "AM_HERO_BLAST_2", AmountType.PERCENTAGE, 4f, AmountReference.SELF);
			Amount(model, "AM_HERO_STRIKE", AmountType.PERCENTAGE, 1.5f, AmountReference.SELF);
			Amount(model, "AM_BOMB", AmountType.QUANTITY, 250f, AmountReference.SELF);
			Amount(model, "AM_SLOW", AmountType.PERCENTAGE, 0.5f, AmountReference.OTHER);
			Amount(model, "AM_CREDITS", AmountType.QUANTITY, 100f, AmountReference.SELF);
			Amount(model, "AM_XP", AmountType.PERCENTAGE, 1.2f, AmountReference.SELF);

			Effect(model, "EF_HERO_BLAST", EffectType.ATTACK, "AD_BLAST", new[] { "AM_HERO_BLAST" }, new string[0]);
			Effect(model, "EF_HERO_BLAST_2", EffectType.ATTACK, "AD_BLAST", new[] { "AM_HERO_BLAST_2" }, new string[0]);
			Effect(model, "EF_HERO_STRIKE", EffectType.ATTACK, null, new[] { "AM_HERO_STRIKE" }, new string[0]);
			Effect(model, "EF_APPLY_STUN", EffectType.APPLY_STATUS, null, new string[0], new[] { "ST_STUN" });
			Effect(model, "EF_STUN", EffectType.STUN_STATUS, "AD_STUN", new string[0], new string[0]);
			Effect(model, "EF_BOMB", EffectType.ATTACK, "AD_EXPLOSION", new[] { "AM_BOMB" }, new string[0]);
			Effect(model, "EF_APPLY_SLOW", EffectType.APPLY_STATUS, null, new string[0], new[] { "ST_SLOW" });
			Effect(model, "EF_SLOW", EffectType.MOVEMENT_SPEED_STATUS, "AD_SLOW", new[] { "AM_SLOW" }, new string[0]);
			Effect(model, "EF_CREDITS", EffectType.MODIFY_MINIGAME_VALUE, null, new[] { "AM_CREDITS" }, new string[0]);
			Effect(model, "EF_XP", EffectType.MODIFY_MINIGAME_VALUE, null, new[] { "AM_XP" }, new string[0]);

			model.statusesDM["ST_STUN"] = new StatusDM { id = "ST_STUN", effectId = "EF_STUN", duration = 2f, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };
			model.statusesDM["ST_SLOW"] = new StatusDM { id = "ST_SLOW", effectId = "EF_SLOW", duration = 4f, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };

			model.skillTriggersDM["TR_MANUAL"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.MANUAL, amountIds = new string[0] };
			model.skillTriggersDM["TR_BEGIN_MISSION"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.BEGIN_MISSION, amountIds = new string[0] };
			model.skillTriggersDM["TR_END_MISSION"] = new SkillTriggerDM { skillTriggerType = SkillTriggerType.END_MISSION, amountIds = new string[0] };

			model.skillScopesDM["SC_AREA"] = new SkillScopeDM { skillScopeType = SkillScopeType.AREA, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 100f };
			model.skillScopesDM["SC_EXPLOSION"] = new SkillScopeDM { skillScopeType = SkillScopeType.MOUSE_POS_EXPLOSION, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM, radius = 120f };
			model.skillScopesDM["SC_GLOBAL"] = new SkillScopeDM { skillScopeType = SkillScopeType.GLOBAL, skillScopeTeam = SkillScopeTeam.OPPOSITE_TEAM };
			model.skillScopesDM["SC_CREDITS"] = new SkillScopeDM { skillScopeType = SkillScopeType.MINIGAME_VALUE_CREDITS, skillScopeTeam = SkillScopeTeam.SELF_TEAM };
			model.skillScopesDM["SC_EXP"] = new SkillScopeDM { skillScopeType = SkillScopeType.MINIGAME_VALUE_EXP, skillScopeTeam = SkillScopeTeam.SELF_TEAM };

			Skill(model, "SK_HERO_BLAST", "TR_MANUAL", "SC_AREA", 15f, true, "EF_HERO_BLAST");
			Skill(model, "SK_HERO_BLAST_2", "TR_MANUAL", "SC_AREA", 12f, true, "EF_HERO_BLAST_2");
			Skill(model, "SK_HERO_STUN", "TR_MANUAL", "SC_AREA", 20f, true, "EF_HERO_STRIKE", "EF_APPLY_STUN");
			Skill(model, "SK_CONS_BOMB", "TR_MANUAL", "SC_EXPLOSION", 30f, false, "EF_BOMB");
			Skill(model, "SK_CONS_FREEZE", "TR_MANUAL", "SC_GLOBAL", 30f, false, "EF_APPLY_SLOW");
			Skill(model, "SK_PASSIVE_CREDITS", "TR_BEGIN_MISSION", "SC_CREDITS", 0f, false, "EF_CREDITS");
			Skill(model, "SK_PASSIVE_XP", "TR_END_MISSION", "SC_EXP", 0f, false, "EF_XP");

			model.assetDefsDM["AD_BLAST"] = Visual("Effects/Blast", StatusSpecialEffect.NONE);
			model.assetDefsDM["AD_STUN"] = Visual("Effects/Stun", StatusSpecialEffect.NONE);
			model.assetDefsDM["AD_EXPLOSION"] = Visual("Effects/Explosion", StatusSpecialEffect.NONE);
			model.assetDefsDM["AD_SLOW"] = Visual("Effects/Slow", StatusSpecialEffect.SLOW);
			// The consumables' bomb and slow are cast by no one: no visual on a caster.
			model.assetDefsDM["AD_EXPLOSION"].selfAssetName = null;
			model.assetDefsDM["AD_EXPLOSION"].initAssetName = null;
			model.assetDefsDM["AD_SLOW"].selfAssetName = null;

			model.attackSoundsDM["SND_LASER"] = new AttackSoundDM { id = "SND_LASER", data = new[] { new AttackSoundData { soundName = "Sounds/Sfx/Laser", soundBundleId = SoundBundle } } };
			model.generalSoundsDM["SFX_TOWER_BUILD"] = new GeneralSoundDM { assetName = "Sounds/Sfx/TowerBuild", bundleId = SoundBundle };
			model.generalSoundsDM["SFX_TOWER_UPGRADE"] = new GeneralSoundDM { assetName = "Sounds/Sfx/TowerUpgrade", bundleId = SoundBundle };
			model.generalSoundsDM["SFX_TOWER_SELL"] = new GeneralSoundDM { assetName = "Sounds/Sfx/TowerSell", bundleId = SoundBundle };
			model.soundAssetsDM["Sounds/Sfx/Laser"] = new SoundAssetDM { soundAssetName = "Sounds/Sfx/Laser", soundAssetBundleId = SoundBundle, soundAssetStart = SoundAssetStart.ON_FIRE };
		}

		private static void Amount(ClientDataModel model, string id, AmountType type, float value, AmountReference reference)
		{
			model.ammountsDM[id] = new AmountDM { id = id, amountType = type, value = value, reference = reference };
		}

		private static void Effect(ClientDataModel model, string id, EffectType type, string assetDefId, string[] amountIds, string[] statusIds)
		{
			EffectDM effect = new EffectDM(id, type);
			effect.assetDefId = assetDefId;
			effect.amountIds = amountIds;
			effect.statusIds = statusIds;
			effect.skillIds = new string[0];
			model.effectsDM[id] = effect;
		}

		/// <summary>
		/// A skill; only a character's skill plays its animation (consumables and passive items are cast by no one).
		/// </summary>
		private static void Skill(ClientDataModel model, string id, string triggerId, string scopeId, float cooldown, bool animated, params string[] effectIds)
		{
			model.skillsDM[id] = new SkillDM
			{
				id = id,
				skillTriggerId = triggerId,
				skillScopeId = scopeId,
				readyOnStart = false,
				cooldown = cooldown,
				effectIds = effectIds,
				skillApplyMethod = SkillApplyMethod.INSTANT,
				useAnimation = animated,
			};
		}

		private static AssetDefDM Visual(string assetName, StatusSpecialEffect special)
		{
			return new AssetDefDM
			{
				selfAssetName = assetName + "_Self",
				targetAssetName = assetName + "_Target",
				locationAssetName = assetName + "_Location",
				initAssetName = assetName + "_Init",
				soundAssetList = new System.Collections.Generic.List<SoundAssetDM>(),
				selfBundleId = UiBundle,
				targetBundleId = UiBundle,
				locationBundleId = UiBundle,
				initBundleId = UiBundle,
				statusSpecialEffect = special,
			};
		}
	}
}
