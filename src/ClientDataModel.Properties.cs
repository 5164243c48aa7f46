/*
 * Holds a set of configuration maps and single configuration objects behind properties that record
 * when they are assigned. Each setter first raises the matching flag on __isset and then stores
 * the value in its backing field. A raised flag shows only that the property was assigned, not
 * what it holds. Getters hand back the stored reference unchanged. Many maps come in parallel
 * event and arena pairs of the same value type, and each pair is kept apart by separate fields and
 * flags.
 */
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public partial class ClientDataModel : TAbstractBase, TBase
{
	/// <summary>
	/// Only assignment raises the flag. Reading this property and then adding or removing entries
	/// in the returned dictionary leaves __isset.eventsDM as it was.
	/// </summary>
	public Dictionary<string, SWTDEventDM> eventsDM {
		get {
			return _eventsDM;
		}
		// Assigning null still sets the flag to true. No setter among these properties ever sets a
		// flag back to false, so once a flag is raised through them it stays raised.
		set {
			// The flag is set before the field is written. Both steps run on every assignment,
			// even when the new value is the same reference that is already stored.
			__isset.eventsDM = true;
			// The caller's dictionary itself is stored, not a copy, so later changes the caller
			// makes to it show through this property.
			this._eventsDM = value;
		}
	}

	/// <summary>
	/// Keys are strings. The setter does not look at keys, values or null entries, so keeping the
	/// map consistent is left to the code that fills it.
	/// </summary>
	public Dictionary<string, BoardDM> boardsDM {
		get {
			return _boardsDM;
		}
		set {
			__isset.boardsDM = true;
			this._boardsDM = value;
		}
	}

	public Dictionary<string, ChallengeDM> challengesDM {
		get {
			return _challengesDM;
		}
		set {
			__isset.challengesDM = true;
			this._challengesDM = value;
		}
	}

	public Dictionary<string, AssetScreenDM> eventScreensDM {
		get {
			return _eventScreensDM;
		}
		set {
			__isset.eventScreensDM = true;
			this._eventScreensDM = value;
		}
	}

	/// <summary>
	/// This is one of six challenge-type maps, each with its own value type, field and flag.
	/// Assigning one of them leaves the other five untouched.
	/// </summary>
	public Dictionary<string, LockedTowerSpotsChallengeTypeDM> lockedTowerSpotsChallengeTypesDM {
		get {
			return _lockedTowerSpotsChallengeTypesDM;
		}
		set {
			__isset.lockedTowerSpotsChallengeTypesDM = true;
			this._lockedTowerSpotsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, InitialScrapsChallengeTypeDM> initialScrapsChallengeTypesDM {
		get {
			return _initialScrapsChallengeTypesDM;
		}
		set {
			__isset.initialScrapsChallengeTypesDM = true;
			this._initialScrapsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, AllowedTowersChallengeTypeDM> allowedTowersChallengeTypesDM {
		get {
			return _allowedTowersChallengeTypesDM;
		}
		set {
			__isset.allowedTowersChallengeTypesDM = true;
			this._allowedTowersChallengeTypesDM = value;
		}
	}

	public Dictionary<string, DefensePointsChallengeTypeDM> defensePointsChallengeTypesDM {
		get {
			return _defensePointsChallengeTypesDM;
		}
		set {
			__isset.defensePointsChallengeTypesDM = true;
			this._defensePointsChallengeTypesDM = value;
		}
	}

	public Dictionary<string, NoHeroesChallengeTypeDM> noHeroesChallengeTypesDM {
		get {
			return _noHeroesChallengeTypesDM;
		}
		set {
			__isset.noHeroesChallengeTypesDM = true;
			this._noHeroesChallengeTypesDM = value;
		}
	}

	public Dictionary<string, NoConsumablesChallengeTypeDM> noConsumablesChallengeTypesDM {
		get {
			return _noConsumablesChallengeTypesDM;
		}
		set {
			__isset.noConsumablesChallengeTypesDM = true;
			this._noConsumablesChallengeTypesDM = value;
		}
	}

	public Dictionary<string, EventDayDM> eventDaysDM {
		get {
			return _eventDaysDM;
		}
		set {
			__isset.eventDaysDM = true;
			this._eventDaysDM = value;
		}
	}

	/// <summary>
	/// Unlike the maps around it, this holds one EventSpecialWaveDM object rather than a keyed
	/// collection. Its flag is handled the same way.
	/// </summary>
	public EventSpecialWaveDM eventSpecialWavesDM {
		get {
			return _eventSpecialWavesDM;
		}
		set {
			__isset.eventSpecialWavesDM = true;
			this._eventSpecialWavesDM = value;
		}
	}

	/// <summary>
	/// This is a single object, not a map. Replacing it swaps the whole reference, and the flag
	/// stays true.
	/// </summary>
	public EventControlVarsDM eventControlVarsDM {
		get {
			return _eventControlVarsDM;
		}
		set {
			__isset.eventControlVarsDM = true;
			this._eventControlVarsDM = value;
		}
	}

	/// <summary>
	/// It shares RewardSetDM with arenaRewardSetDM and arenaRouletteRewardSetsDM, but each of the
	/// three has its own field and flag. For example, assigning this one leaves the other two flags
	/// false until they are set.
	/// </summary>
	public Dictionary<string, RewardSetDM> eventRewardSetDM {
		get {
			return _eventRewardSetDM;
		}
		set {
			__isset.eventRewardSetDM = true;
			this._eventRewardSetDM = value;
		}
	}

	public RewardsGeneralConfigDM rewardsGeneralConfigDM {
		get {
			return _rewardsGeneralConfigDM;
		}
		set {
			__isset.rewardsGeneralConfigDM = true;
			this._rewardsGeneralConfigDM = value;
		}
	}

	/// <summary>
	/// It has the same value type as eventScreensDM, but the two are separate maps with separate
	/// flags. The arena counterpart, arenaEventScreensDM, uses AssetScreen2DM instead.
	/// </summary>
	public Dictionary<string, AssetScreenDM> generalAssetsDM {
		get {
			return _generalAssetsDM;
		}
		set {
			__isset.generalAssetsDM = true;
			this._generalAssetsDM = value;
		}
	}

	public Dictionary<string, PreBuiltEntityDM> preBuiltEntitiesDM {
		get {
			return _preBuiltEntitiesDM;
		}
		set {
			__isset.preBuiltEntitiesDM = true;
			this._preBuiltEntitiesDM = value;
		}
	}

	public Dictionary<string, PlanetaryStarsAchievementDM> planetaryStarsAchievementDM {
		get {
			return _planetaryStarsAchievementDM;
		}
		set {
			__isset.planetaryStarsAchievementDM = true;
			this._planetaryStarsAchievementDM = value;
		}
	}

	public Dictionary<string, EventPointsRewardDM> eventPointsRewardDM {
		get {
			return _eventPointsRewardDM;
		}
		set {
			__isset.eventPointsRewardDM = true;
			this._eventPointsRewardDM = value;
		}
	}

	public Dictionary<string, EventDayBracketRewardsDM> eventDayBracketRewardsDM {
		get {
			return _eventDayBracketRewardsDM;
		}
		set {
			__isset.eventDayBracketRewardsDM = true;
			this._eventDayBracketRewardsDM = value;
		}
	}

	public Dictionary<string, HowToPlayFirstTimeHelpPageDM> howToPlayFirstTimeHelpPagesDM {
		get {
			return _howToPlayFirstTimeHelpPagesDM;
		}
		set {
			__isset.howToPlayFirstTimeHelpPagesDM = true;
			this._howToPlayFirstTimeHelpPagesDM = value;
		}
	}

	public Dictionary<string, LocalizationDM> eventUILocalizationsDM {
		get {
			return _eventUILocalizationsDM;
		}
		set {
			__isset.eventUILocalizationsDM = true;
			this._eventUILocalizationsDM = value;
		}
	}

	/// <summary>
	/// This map is keyed by Bracket values rather than strings, as is eventGroupMakingDM below. A
	/// Dictionary holds at most one entry per key, so each Bracket maps to one BracketPromotionDM.
	/// </summary>
	public Dictionary<Bracket, BracketPromotionDM> bracketPromotionsDM {
		get {
			return _bracketPromotionsDM;
		}
		set {
			__isset.bracketPromotionsDM = true;
			this._bracketPromotionsDM = value;
		}
	}

	public Dictionary<Bracket, EventGroupMakingDM> eventGroupMakingDM {
		get {
			return _eventGroupMakingDM;
		}
		set {
			__isset.eventGroupMakingDM = true;
			this._eventGroupMakingDM = value;
		}
	}

	public Dictionary<string, ArenaDM> arenasDM {
		get {
			return _arenasDM;
		}
		set {
			__isset.arenasDM = true;
			this._arenasDM = value;
		}
	}

	/// <summary>
	/// This map is keyed by int. Since the setter never inspects contents, any int is accepted as a
	/// key, including zero and negatives.
	/// </summary>
	public Dictionary<int, EliteEPMultiplierDM> eliteEPMultiplierDM {
		get {
			return _eliteEPMultiplierDM;
		}
		set {
			__isset.eliteEPMultiplierDM = true;
			this._eliteEPMultiplierDM = value;
		}
	}

	/// <summary>
	/// It has the same value type as eventsDM, but the two maps are independent. Setting one
	/// neither sets the other's flag nor changes its contents.
	/// </summary>
	public Dictionary<string, SWTDEventDM> arenaEventsDM {
		get {
			return _arenaEventsDM;
		}
		set {
			__isset.arenaEventsDM = true;
			this._arenaEventsDM = value;
		}
	}

	/// <summary>
	/// This is the arena counterpart of eventDaysDM, with the same EventDayDM values but its own
	/// backing field and flag.
	/// </summary>
	public Dictionary<string, EventDayDM> arenaEventDaysDM {
		get {
			return _arenaEventDaysDM;
		}
		set {
			__isset.arenaEventDaysDM = true;
			this._arenaEventDaysDM = value;
		}
	}

	/// <summary>
	/// This is a single object, like eventControlVarsDM, but of type ArenaControlVarsDM.
	/// </summary>
	public ArenaControlVarsDM arenaControlVarsDM {
		get {
			return _arenaControlVarsDM;
		}
		set {
			__isset.arenaControlVarsDM = true;
			this._arenaControlVarsDM = value;
		}
	}

	public Dictionary<string, TowerSetupDM> towerSetupsDM {
		get {
			return _towerSetupsDM;
		}
		set {
			__isset.towerSetupsDM = true;
			this._towerSetupsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyEventPointsDM> arenaEnemyEventPointsDM {
		get {
			return _arenaEnemyEventPointsDM;
		}
		set {
			__isset.arenaEnemyEventPointsDM = true;
			this._arenaEnemyEventPointsDM = value;
		}
	}

	public Dictionary<string, EventPointsBoostDM> eventPointsBoostDM {
		get {
			return _eventPointsBoostDM;
		}
		set {
			__isset.eventPointsBoostDM = true;
			this._eventPointsBoostDM = value;
		}
	}

	public Dictionary<string, ArenaTop100RewardDM> arenaTop100RewardsDM {
		get {
			return _arenaTop100RewardsDM;
		}
		set {
			__isset.arenaTop100RewardsDM = true;
			this._arenaTop100RewardsDM = value;
		}
	}

	public Dictionary<string, ArenaWaveDM> arenaWaveConfigsDM {
		get {
			return _arenaWaveConfigsDM;
		}
		set {
			__isset.arenaWaveConfigsDM = true;
			this._arenaWaveConfigsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyGroupDM> arenaEnemyGroupsDM {
		get {
			return _arenaEnemyGroupsDM;
		}
		set {
			__isset.arenaEnemyGroupsDM = true;
			this._arenaEnemyGroupsDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyGroupModifierDM> arenaEnemyGroupModifiersDM {
		get {
			return _arenaEnemyGroupModifiersDM;
		}
		set {
			__isset.arenaEnemyGroupModifiersDM = true;
			this._arenaEnemyGroupModifiersDM = value;
		}
	}

	public Dictionary<string, ArenaEnemyFrenzyPointsDM> arenaEnemyFrenzyPointsDM {
		get {
			return _arenaEnemyFrenzyPointsDM;
		}
		set {
			__isset.arenaEnemyFrenzyPointsDM = true;
			this._arenaEnemyFrenzyPointsDM = value;
		}
	}

	public Dictionary<string, ArenaPowerUpDM> arenaPowerUpsDM {
		get {
			return _arenaPowerUpsDM;
		}
		set {
			__isset.arenaPowerUpsDM = true;
			this._arenaPowerUpsDM = value;
		}
	}

	/// <summary>
	/// This is the arena counterpart of eventUILocalizationsDM. Both hold LocalizationDM values in
	/// separate maps.
	/// </summary>
	public Dictionary<string, LocalizationDM> arenaLocalizationsDM {
		get {
			return _arenaLocalizationsDM;
		}
		set {
			__isset.arenaLocalizationsDM = true;
			this._arenaLocalizationsDM = value;
		}
	}

	public Dictionary<string, ScenarioFeaturesConfigDM> scenarioFeaturesConfigsDM {
		get {
			return _scenarioFeaturesConfigsDM;
		}
		set {
			__isset.scenarioFeaturesConfigsDM = true;
			this._scenarioFeaturesConfigsDM = value;
		}
	}

	/// <summary>
	/// This single object is of type ArenaEventSpecialWaveDM, which differs from
	/// eventSpecialWavesDM's type even though the names mirror each other.
	/// </summary>
	public ArenaEventSpecialWaveDM eventArenaSpecialWavesDM {
		get {
			return _eventArenaSpecialWavesDM;
		}
		set {
			__isset.eventArenaSpecialWavesDM = true;
			this._eventArenaSpecialWavesDM = value;
		}
	}

	public Dictionary<string, ArenaEliteHeroDM> arenaEliteHeroesDM {
		get {
			return _arenaEliteHeroesDM;
		}
		set {
			__isset.arenaEliteHeroesDM = true;
			this._arenaEliteHeroesDM = value;
		}
	}

	public Dictionary<string, AssetScreen2DM> arenaEventScreensDM {
		get {
			return _arenaEventScreensDM;
		}
		set {
			__isset.arenaEventScreensDM = true;
			this._arenaEventScreensDM = value;
		}
	}

	public Dictionary<string, ArenaEntitiesMovementSpeedModDM> entitiesMovementSpeedModsDM {
		get {
			return _entitiesMovementSpeedModsDM;
		}
		set {
			__isset.entitiesMovementSpeedModsDM = true;
			this._entitiesMovementSpeedModsDM = value;
		}
	}

	public Dictionary<string, RewardSetDM> arenaRewardSetDM {
		get {
			return _arenaRewardSetDM;
		}
		set {
			__isset.arenaRewardSetDM = true;
			this._arenaRewardSetDM = value;
		}
	}

	/// <summary>
	/// This is the arena counterpart of eventPointsRewardDM, with the same value type and a
	/// separate field and flag.
	/// </summary>
	public Dictionary<string, EventPointsRewardDM> arenaPointsRewardDM {
		get {
			return _arenaPointsRewardDM;
		}
		set {
			__isset.arenaPointsRewardDM = true;
			this._arenaPointsRewardDM = value;
		}
	}

	/// <summary>
	/// This pairs with eventDayBracketRewardsDM. Its keys are strings here, unlike the
	/// Bracket-keyed maps above.
	/// </summary>
	public Dictionary<string, EventDayBracketRewardsDM> arenaDayBracketRewardsDM {
		get {
			return _arenaDayBracketRewardsDM;
		}
		set {
			__isset.arenaDayBracketRewardsDM = true;
			this._arenaDayBracketRewardsDM = value;
		}
	}

	/// <summary>
	/// This is the third RewardSetDM map in the class. Its flag is independent of eventRewardSetDM
	/// and arenaRewardSetDM, so any of the three may be assigned while the others stay unset.
	/// </summary>
	public Dictionary<string, RewardSetDM> arenaRouletteRewardSetsDM {
		get {
			return _arenaRouletteRewardSetsDM;
		}
		set {
			__isset.arenaRouletteRewardSetsDM = true;
			this._arenaRouletteRewardSetsDM = value;
		}
	}
}
