/*
 * Wraps one achievement definition in a common shape. Each constructor takes one specific
 * achievement record, copies its shared fields through Configure and sets the AchievementType that
 * matches the record's class. The name and description properties resolve localized text from the
 * id on every read. The rewards property looks up the reward set named by achievementRewardId in
 * the current client data model. Nothing is cached, so these properties reflect whatever the
 * localization and ClientDataModel.current hold at the moment they are read.
 */
using UnityEngine;

public class AchievementDM : AssetDM, ILocalizedName
{
	/// <summary>
	/// Copied from the record's active flag.
	/// </summary>
	public bool isActive;
	public bool isVisibleInCollection;
	public TrophyType trophyType;
	/// <summary>
	/// Comes from which constructor overload built this object, not from any field of the record.
	/// </summary>
	public AchievementType achievementType;
	public string category;
	/// <summary>
	/// Key into ClientDataModel.current.achievementsRewardsDM, copied from the record's
	/// rewardSetId. A null or empty value makes rewards yield null.
	/// </summary>
	public string achievementRewardId;

	/// <summary>
	/// Every overload follows this pattern: the record's fields map one-to-one onto Configure's
	/// parameters, with rewardSetId landing in achievementRewardId and active in isActive. Only the
	/// AchievementType argument differs between overloads, so wrapping another record type means
	/// adding another overload of this shape.
	/// </summary>
	public AchievementDM(KillAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.KILL_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(HeroLevelAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType,
			      ach.rewardSetId, 
				  AchievementType.HERO_LEVEL_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active,
				  ach.isVisibleInCollection);
	}

	public AchievementDM(HeroEvolutionLevelAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.HERO_EVOLUTION_LEVEL_ACHIEVEMENT, 
				  ach.category, ach.assetName, 
				  ach.bundleId, 
				  ach.active,
				  ach.isVisibleInCollection);
	}

	public AchievementDM(TowerLevelAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.TOWER_LEVEL_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(MissionProgressAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.MISSION_PROGRESS_ACHIEVEMENT, 
				  ach.category,
			      ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	/// <summary>
	/// PlanetaryStarsAchievementDM maps to PLANETARY_ACHIEVEMENT. This is the one pairing here
	/// where the enum name does not repeat the record's class name.
	/// </summary>
	public AchievementDM(PlanetaryStarsAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.PLANETARY_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(DifferentMissionsAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.DIFFERENT_MISSIONS_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(EnergyAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.ENERGY_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(LoginAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.LOGIN_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(SoftCurrencyAchievementDM ach)
	{
		Configure(ach.id, 
				  ach.trophyType, 
				  ach.rewardSetId, 
				  AchievementType.SOFT_CURRENCY_ACHIEVEMENT, 
				  ach.category, 
				  ach.assetName, 
				  ach.bundleId, 
				  ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(ActionsAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.ACTIONS_ACHIEVEMENT,
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(UsedItemsAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.USED_ITEMS_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(TowerUpgradeAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.TOWER_UPGRADE_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(TowerPlacementAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.TOWER_PLACEMENT_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(UsedBoostersAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.USED_BOOSTERS_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
				  ach.isVisibleInCollection);
	}

	public AchievementDM(CompositeAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId,
			      AchievementType.COMPOSITE_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(CollectionsAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.COLLECTIONS_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}

	public AchievementDM(PlayerRankAchievementDM ach)
	{
		Configure(ach.id, 
			      ach.trophyType, 
			      ach.rewardSetId, 
			      AchievementType.PLAYER_RANK_ACHIEVEMENT, 
			      ach.category, 
			      ach.assetName, 
			      ach.bundleId, 
			      ach.active, 
			      ach.isVisibleInCollection);
	}
		
	public string name 
	{
		// Looks up the key id + "_name", so an id of ach_kill_10 asks for ach_kill_10_name. The
		// lookup runs again on every get.
		get	{ return Singleton<AppLocalization>.instance.Get(id + "_name"); }
	}

	public string description 
	{
		// Uses the same scheme as name with a "_description" suffix, so the two keys for one id
		// differ only by suffix.
		get { return Singleton<AppLocalization>.instance.Get(id + "_description"); }
	}
		
	public RewardSetDM rewards
	{
		// Returns null when the key is null, empty or not present. The ContainsKey check runs
		// first so the indexer is only used for a key known to exist. The lookup happens on each
		// get, so a table replaced later is seen immediately.
		get { return !string.IsNullOrEmpty(achievementRewardId) && ClientDataModel.current.achievementsRewardsDM.ContainsKey(achievementRewardId)? 
			   	ClientDataModel.current.achievementsRewardsDM[achievementRewardId] :
			   	null; }
	}

	//Configure initial values for base class args.
	private void Configure(string                   id, 
						   TrophyType               trophyType, 
						   string                   achievementRewardId, 
						   AchievementType          aType, 
						   string                   category, 
                           string                   assetName, 
						   int                      bundleId, 
						   bool                     isActive, 
						   bool                     isVisibleInCollection)
	{
		// id, assetName and bundleId are not declared in this class, so they are base-class
		// members. Every overload funnels through here, so all nine values are set together.
		this.id = id;
		this.trophyType = trophyType;
		this.achievementRewardId = achievementRewardId;
		this.achievementType = aType;
		this.category = category;
        this.assetName = assetName;
		this.bundleId = bundleId;
		this.isActive = isActive;
		this.isVisibleInCollection = isVisibleInCollection;
	}
}
