/*
 * Builds analytics events for gameplay, store, social, tutorial and limited-event activity and
 * sends them to the analytics service. Each public method fills a fresh JSON object from its
 * arguments and from shared game state such as the user profile, the client data model and the
 * current event. It then hands that object to Report with an event class and an event id. Report
 * stamps the class and environment onto the payload and attaches a player-state snapshot that
 * GetPlayerState rebuilds on every call, so each game event carries the player's totals as they
 * stand at send time. Error takes a separate path and sends its own payload with no player state.
 * Event and arena methods start from EventGeneralPayload, so they also carry the current event id
 * and daily points.
 */
using UnityEngine;
using System;
using LitJson;
using System.Collections.Generic;

public class Reporting
{
    /// <summary>
    /// Event class that Report writes to "evcl". Every method here passes GAME except TutorialStep
    /// and TutorialSkip, which pass FUNNEL, so the two classes split tutorial funnel steps from all
    /// other events.
    /// </summary>
    private const string GAME = "GAME";
	private const string FUNNEL = "FUNNEL";
	
	/// <summary>
	/// FBUpSell sends these by name through ToString, so renaming a member changes the value that
	/// reaches analytics.
	/// </summary>
	public enum FBAction
	{
		CLOSE,
		CONNECT
	}
	
	/// <summary>
	/// FBLoginScreen reports the member name as "fbAction", so the names themselves are the
	/// reported values.
	/// </summary>
	public enum FBLoginAction
	{
		PLAY,
		FBLOGIN,
		INFO,
	}
	
	/// <summary>
	/// FTUP sends the click type by name, so keep member names stable.
	/// </summary>
	public enum ClickType
	{
		CLOSE,
		BUY,
		OPEN,
	}
	
	#region game error

	/// <summary>
	/// Sends an error event straight through reportErrorEvent rather than Report. It therefore
	/// carries no player-state snapshot and no evcl field, only the four fields set here. A null
	/// errorMsg skips both the length cap and the newline replacement and is stored as null.
	/// </summary>
	public static void Error(string errorMsg, bool unhandled = false)
	{
		JsonData payload = NewJsonObject();
		
		// The cap runs before newline replacement. A 1500-character message keeps its first 1000
		// characters plus "...", 1003 characters in all. A message of exactly 1000 characters is
		// left as it is.
		if(errorMsg != null && errorMsg.Length > 1000){					
			errorMsg = errorMsg.Substring(0, 1000)+"...";
		}		
		
		// Fallback text sent as scene_name when SceneTransitionManager has no current scene data
		// model.
		string scene = "Scene is null";
		if (SceneTransitionManager.CurrentSceneDM != null)
		{
			scene = SceneTransitionManager.CurrentSceneDM._scene.ToString();
		}
		
		if (errorMsg != null)
		{
			// Only '\n' is turned into a space, so the message reaches the service on one line;
			// '\r' characters are kept.
			errorMsg = errorMsg.Replace('\n', ' ');
		}
		// Stored as the text of bool.ToString, so the service receives "True" or "False" rather
		// than a JSON boolean.
		payload["unhandled"] = unhandled.ToString();
		payload["error_message"] = errorMsg;
		payload["scene_name"] = scene;
		payload["environment"] = AppConfig.specName; 
		Mobage.Analytics.reportErrorEvent(payload.ToJson());
    }
    #endregion
    #region Scenes

    /// <summary>
    /// Both scenes are sent by enum name, so renaming a SceneRegistry member changes the reported
    /// values.
    /// </summary>
    public static void SceneNavigationEvent(SceneRegistry outScene, SceneRegistry inScene)
    {
		JsonData payload = NewJsonObject();
		payload["sourceScene"] = outScene.ToString();
        payload["targetScene"] = inScene.ToString();
		
		Report(GAME, "SCENENAV", payload);
    }

    #endregion

    #region Game events
	
	/// <summary>
	/// The payload starts empty and carries only the fields Report adds before sending.
	/// </summary>
	public static void GameRegisterEvent()
	{
		JsonData payload = NewJsonObject();
		Report(GAME, "GAMEREGISTER", payload);
	}
	
	#region Heroe events
	
	/// <summary>
	/// Stats and levels come from both instances, so oldHero must hold the state before leveling
	/// and newHero the state after. The level cap is looked up by newHero's hero id, so that id
	/// must be a key in heroesLevelCapDM.
	/// </summary>
	public static void HeroFastLevelUpEvent(HeroInstance oldHero, HeroInstance newHero, int softCurrencySpent, bool isOnSale, int amountOfLevels)
	{
		JsonData payload = NewJsonObject();
		int maxLevel = ClientDataModel.current.heroesLevelCapDM[newHero.heroDM.id].maxLevel;
		
		payload["heroId"] 			= oldHero.heroDM.id;
		payload["initStats"]    	= ReportingUtils.HeroAtkHP(oldHero);
		payload["finalStats"]   	= ReportingUtils.HeroAtkHP(newHero);
		payload["heroInitialLevel"]	= oldHero.level;
		payload["heroFinalLevel"]  	= newHero.level;
		// "1" only when the new level equals the cap exactly. With a cap of 30, a new level of 30
		// gives "1" and 29 gives "0". maxAvLevel and maxLevel carry this same flag.
		payload["maxAvLevel"]		= maxLevel != newHero.level ? "0" : "1";
		payload["maxLevel"]			= maxLevel != newHero.level ? "0" : "1";
		// The sale flag and the level count are sent as strings, "1" when on sale and "0"
		// otherwise.
		payload["isonsale"]			= !isOnSale ? "0" : "1";
		payload["amtlvl"]			= amountOfLevels.ToString();
		
		Report(GAME, "HEROFASTLEVEL", payload);
	}

	/// <summary>
	/// The relic list is whatever ReportingUtils.HeroRelics builds from the hero's currently
	/// equipped relics.
	/// </summary>
	public static void HeroEquipRelicsEvent(HeroInstance hero)
	{
		JsonData payload = NewJsonObject();
		
		payload["heroId"] = hero.heroDM.id;
		payload["equipedRelics"] = ReportingUtils.HeroRelics(hero);
		
		Report(GAME, "HERORELICEQUIP", payload);
	}

	/// <summary>
	/// Applies the same cap rule as the fast level-up. It also ties the level change to a mission
	/// through its definition id and run uid, so missionDM must not be null.
	/// </summary>
	public static void HeroLevelUpEvent(HeroInstance oldHero, HeroInstance newHero, MissionDM missionDM, string missionUid)
	{
		JsonData payload = NewJsonObject();
		int maxLevel = ClientDataModel.current.heroesLevelCapDM[newHero.heroDM.id].maxLevel;        
		
		payload["heroId"] 			= oldHero.heroDM.id;
		payload["initStats"]    	= ReportingUtils.HeroAtkHP(oldHero);
		payload["finalStats"]   	= ReportingUtils.HeroAtkHP(newHero);
        payload["maxLevel"]			= newHero.level != maxLevel ? "0" : "1";
        payload["missionDefId"]		= missionDM.id;
		payload["heroInitialLevel"]	= oldHero.level;
		payload["heroFinalLevel"]  	= newHero.level;
		payload["missionUid"]  		= missionUid;
		
		Report(GAME, "HEROLEVELUP", payload);
	}
	
	/// <summary>
	/// No event is sent when gachaDM is null, and in that case neither hero is read.
	/// </summary>
	public static void HeroFuse(HeroInstance oldHero, HeroInstance newHero, GachaOfferDM gachaDM)
	{
		if(gachaDM == null)
		{
			return;
		}

		JsonData payload = NewJsonObject();

		payload["baseHeroId"] 				= oldHero.heroDM.id;
		// Evolution numbers before and after both come from upgradeLevel. The skill id is taken
		// from the resulting hero only.
		payload["baseHeroEvNum"] 			= oldHero.upgradeLevel.ToString();
		payload["baseHeroAfterEvNum"] 		= newHero.upgradeLevel.ToString();
		payload["baseHeroAfterSkillLevel"] 	= newHero.skillDM.id;
		payload["materialHeroFromGachaId"] 	= gachaDM.sKU;
		
		Report(GAME, "HEROFUSE", payload);
	}	
	
	/// <summary>
	/// slotNum and side are read from the profile at the moment of the call, not passed in. Calling
	/// this after heroSlots has been updated therefore reports the new slot count. price is the
	/// only argument and becomes SCAmt.
	/// </summary>
	public static void HeroSlotUnlockedEvent(int price)
	{
		JsonData payload = NewJsonObject();
		
		payload["side"] 	= Singleton<UserProfileManager>.instance.userProfile.currentSide.ToString();
		payload["SCAmt"]	= price.ToString();
		payload["slotNum"]	= Singleton<UserProfileManager>.instance.userProfile.basicUserData.heroSlots;
		Report(GAME, "HEROSLOTUNLOCK", payload);
	}
	
	/// <summary>
	/// Counts only relics of type HERO in the profile's relic collection, in the per-type format
	/// produced by GetRelicsAmountPerType.
	/// </summary>
	public static void HeroRelicList()
	{
		JsonData payload = NewJsonObject();
		
		payload["hrelt"]	= ReportingUtils.GetRelicsAmountPerType(Singleton<UserProfileManager>.instance.userProfile.relics, RelicType.HERO);
		
		Report(GAME, "HERORELICLIST", payload);
	}
	
	#endregion
	
	#region Tower events
	
	/// <summary>
	/// Assumes one level per fast level-up, since finalLevel is always initialLevel + 1. For
	/// example, initialLevel 4 reports "4" and "5", and maxLevel is "1" only if towersMaxLevel is
	/// 5.
	/// </summary>
	public static void TowerFastLevelUpEvent(int initialLevel, int softCurrencySpent)
	{
		JsonData payload = NewJsonObject();
		payload["initialLevel"] = initialLevel.ToString();
		payload["finalLevel"]   = (initialLevel + 1).ToString();
		payload["spentAmt"]    = softCurrencySpent.ToString();
		payload["maxLevel"]     = (initialLevel + 1 != ClientDataModel.current.entitiesControlVarsDM.towersMaxLevel) ? "0" : "1";
		Report(GAME, "TOWERFASTLEVEL", payload);
	}
	
	/// <summary>
	/// Both snapshots go through the same EquipTowerRelics formatting, so the before and after
	/// strings can be compared field for field.
	/// </summary>
	public static void TowerEquipRelicsEvent(Dictionary<TowerClass, List<RelicEquipSlot>> oldRelics, Dictionary<TowerClass, List<RelicEquipSlot>> newRelics)
	{
		JsonData payload = NewJsonObject();
		
		payload["towerRelicsBefore"] = ReportingUtils.EquipTowerRelics(oldRelics);
		payload["towerRelicsAfter"] = ReportingUtils.EquipTowerRelics(newRelics);

		Report(GAME, "TOWERRELICEQUIP", payload);
	}
	
	/// <summary>
	/// Unlike TowerFastLevelUpEvent, the final level is passed in and may sit more than one level
	/// above the initial one. maxLevel compares that final level with towersMaxLevel.
	/// </summary>
	public static void TowerLevelUpEvent(string missionUid, int initialLevel, int finalLevel, MissionDM missionDM)
	{
		JsonData payload = NewJsonObject();
		payload["initialLevel"] = initialLevel.ToString();
		payload["maxLevel"] = (finalLevel != ClientDataModel.current.entitiesControlVarsDM.towersMaxLevel) ? "0" : "1";
		payload["finalLevel"] = finalLevel.ToString();
		payload["missionDefId"] = missionDM.id;
		payload["missionUid"] = missionUid;
		Report(GAME, "TOWERLEVELUP", payload);
	}
	
	/// <summary>
	/// Same counting as HeroRelicList, but for relics of type TOWER, reported under "trelt".
	/// </summary>
	public static void TowerRelicList()
	{
		JsonData payload = NewJsonObject();
		
		payload["trelt"]	= ReportingUtils.GetRelicsAmountPerType(Singleton<UserProfileManager>.instance.userProfile.relics, RelicType.TOWER);
		
		Report(GAME, "TOWERRELICLIST", payload);
		
	}
	
	#endregion
	
	#region Achievements events
	
	/// <summary>
	/// Trophy and achievement types are sent as enum integers, so reordering those enums changes
	/// the reported numbers.
	/// </summary>
	public static void AchievementObtained(AchievementDM achievementDM)
	{
		JsonData payload = NewJsonObject();
		
		payload["ach_id"] 		= achievementDM.id;
		payload["trophy"] 		= ((int)achievementDM.trophyType).ToString();
		payload["achType"] 		= ((int)achievementDM.achievementType).ToString();
		payload["rewardsList"]	= ReportingUtils.RewardSetUtil(achievementDM.rewards);
		
		Report(GAME, "ACHVMNTOBT", payload);
	}

	#endregion
	
	#region Relic events
		
	/// <summary>
	/// The sale amount is the rarity's price from relicRaritiesDM, so every relic of one rarity
	/// reports the same amount. The relic's rarity must be a key in that table.
	/// </summary>
	public static void RelicSell(RelicDM relicDM)
	{
		JsonData payload = NewJsonObject();
		
		payload["relicId"] = relicDM.id;
		payload["sellAmt"] = ClientDataModel.current.relicRaritiesDM[relicDM.relicRarity].price.ToString();
		
		Report(GAME, "RELICSELL", payload);
	}
	
	#endregion
	
	#region User events
	
	/// <summary>
	/// Sends only when the rank changed; equal ranks return without building a payload. Rank points
	/// before and after are sent alongside the ranks.
	/// </summary>
	public static void PlayerLevelUp(UserProfile oldProfile, UserProfile newProfile)
	{
		if (oldProfile.userRank == newProfile.userRank)
		{
			return;
		}
		JsonData payload = NewJsonObject();
		
		payload["levelBefore"] = oldProfile.userRank;
		payload["levelAfter"]  = newProfile.userRank;
		payload["rankPointsBefore"] = oldProfile.basicUserData.rankPoints;
		payload["rankPointsAfter"] = newProfile.basicUserData.rankPoints;
		
		Report(GAME, "USERRANKUP", payload);
	}
	
	/// <summary>
	/// ReportingUtils.ClaimRewards flattens all accepted inbox records into one rewards list.
	/// </summary>
	public static void ClaimsRewards(List<InboxRecord> acceptedMessages)
	{
		JsonData payload = NewJsonObject();
		
		payload["rewardsList"] = ReportingUtils.ClaimRewards(acceptedMessages);
		
		Report(GAME, "USERCLAIMREWARDS", payload);
	}
	
	public static void Logout()
	{
		JsonData payload = NewJsonObject();
		
		Report(GAME, "USERLOGOUT", payload);
	}
	#endregion
	
	#region Social events
	
	/// <summary>
	/// The scene is sent as its enum integer. invitesNumber falls back to 0 when the request result
	/// carries no user ids.
	/// </summary>
	public static void FriendInvite(ReportingUtils.FriendInviteScene scene, FacebookManager.AppRequestResult appRequestResult)
	{
		JsonData payload = NewJsonObject();
		payload["inviteScreen"] = ((int)scene).ToString();
		payload["invitesNumber"] = appRequestResult.usersIds!=null?appRequestResult.usersIds.Length:0;
		Report(GAME, "FRIENDINVITE", payload);
	}
	
	/// <summary>
	/// Expects a non-null array. Three uids a, b and c report invitesNumber 3 and friendsUids
	/// "a,b,c", and an empty array reports 0 and an empty string.
	/// </summary>
	public static void EnergyRequest(string[] friendsUids)
	{
		JsonData payload = NewJsonObject();
		payload["invitesNumber"] = friendsUids.Length;
		payload["friendsUids"] = string.Join(",", friendsUids);
		Report(GAME, "ENERGYREQUEST", payload);
	}
	
	/// <summary>
	/// Same uid-list payload as EnergyRequest, sent under REINFORCEMENTREQUEST.
	/// </summary>
	public static void ReinforcementRequest(string[] friendsUids)
	{
		JsonData payload = NewJsonObject();
		payload["invitesNumber"] = friendsUids.Length;
		payload["friendsUids"] = string.Join(",", friendsUids);
		Report(GAME, "REINFORCEMENTREQUEST", payload);
	}
	
	/// <summary>
	/// The send side uses the same count and comma-joined uid format as the request events.
	/// </summary>
	public static void EnergySend(string[] friendsUids)
	{
		JsonData payload = NewJsonObject();
		payload["invitesNumber"] = friendsUids.Length;
		payload["friendsUids"] = string.Join(",", friendsUids);
		Report(GAME, "ENERGYSEND", payload);
	}
	
	public static void ReinforcementSend(string[] friendsUids)
	{
		JsonData payload = NewJsonObject();
		payload["invitesNumber"] = friendsUids.Length;
		payload["friendsUids"] = string.Join(",", friendsUids);
		Report(GAME, "REINFORCEMENTSEND", payload);
	}
	
	/// <summary>
	/// Receive events carry only the single sender's uid, under originUid.
	/// </summary>
	public static void EnergyReceive(string senderUid)
	{
		JsonData payload = NewJsonObject();
		payload["originUid"] = senderUid;
		Report(GAME, "ENERGYRECEIVE", payload);
	}
	
	public static void ReinforcementReceive(string senderUid)
	{
		JsonData payload = NewJsonObject();
		payload["originUid"] = senderUid;
		Report(GAME, "REINFORCEMENTRECEIVE", payload);
	}
	
	#endregion
	
	#region Store events
	
	/// <summary>
	/// Hard currency takes precedence. An offer costing 500 soft and 20 hard reports CREDITS with
	/// amt 20, and only an offer whose hardCurrencyCost is 0 or less reports its soft cost.
	/// </summary>
	public static void BuyItem(StoreOfferDM offerDM, ReportingUtils.BuyItemType itemType)
	{
		ReportingUtils.CurrencyUsed currencyUsed = ReportingUtils.CurrencyUsed.SOFT_CURRENCY;
		int amount = offerDM.softCurrencyCost;
		if( offerDM.hardCurrencyCost > 0 )
		{
			currencyUsed = ReportingUtils.CurrencyUsed.CREDITS;
			amount = offerDM.hardCurrencyCost;
		}
		
		JsonData payload = NewJsonObject();
		
		payload["itemId"] = offerDM.sKU;
		// Store source and currency are sent as enum integers, so the order of BuyItemType and
		// CurrencyUsed members matters.
		payload["storeSource"] = ((int)itemType).ToString();
		payload["currecyUsed"] = ((int)currencyUsed).ToString();
		payload["amt"] = amount.ToString();
		// The offer's rewardSetId is read straight from storeRewardsDM, so that set must exist
		// there.
		payload["rewardList"] = ReportingUtils.RewardSetUtil(ClientDataModel.current.storeRewardsDM[offerDM.rewardSetId]);
		
		Report(GAME, "BUYITEM", payload);
	}
	
	/// <summary>
	/// Besides the analytics event, logs the purchase to Facebook app events using the origin price
	/// cast to int and its currency label.
	/// </summary>
	public static void BuyCredits(Mobage.ItemData itemData)
	{
		JsonData payload = NewJsonObject();
				
		payload["itemId"] = itemData.itemId;
		payload["amtUsd"] = itemData.originPrice;
		payload["creditsAmt"] = itemData.price;
		
		FB.AppEvents.LogPurchase( (int)itemData.originPrice, itemData.originCurrencyLabel );
		
		Report(GAME, "BUYCREDITS", payload);
	}
	
	/// <summary>
	/// offerDM may be null; in that case only ClickType is sent, for example a CLOSE click with no
	/// offer attached.
	/// </summary>
	public static void FTUP(FTUPStoreOfferDM offerDM, ClickType clickType)
	{
		JsonData payload = NewJsonObject();

		payload["ClickType"] = clickType.ToString();
		if(offerDM != null)
		{
			payload["SKU"] = offerDM.sKU;
			payload["RewardSetId"] = offerDM.rewardSetId;
			payload["HardCurrencyCost"] = offerDM.hardCurrencyCost;
			payload["Stock"] = offerDM.stock.ToString();
			payload["LimitPerUser"] = offerDM.limitPerUser;
			payload["OfferType"] = offerDM.offerType.ToString();
			payload["ForceSide"] = offerDM.forceSide.ToString();

			// Each reward item adds "id_type_amount," to the list, so two items give
			// "id1_T_3,id2_T_1," with a trailing comma. A reward set missing from storeRewardsDM
			// leaves the list empty instead of failing the lookup.
			string rewards = string.Empty;
			RewardSetDM rewardSetDM;
			if(ClientDataModel.current.storeRewardsDM.ContainsKey(offerDM.rewardSetId))
			{
				rewardSetDM = ClientDataModel.current.storeRewardsDM[offerDM.rewardSetId];
				foreach(RewardItem item in rewardSetDM.rewardItems)
				{
					rewards += item.rewardId + "_" + item.rewardType.ToString() + "_" + item.rewardAmount + ",";
				}
			}
			payload["RewardsList"] = rewards;
		}
		
		Report(GAME, "FTUPBANNER", payload);
	}

	
	#endregion
	
	#region Heroes

	/// <summary>
	/// Reads the pulled hero from the profile by instance id, so the hero must already be stored
	/// there when this runs. Each call reports one hero.
	/// </summary>
	public static void GachaExecution(GachaOfferDM gachaOfferDM, string heroInstanceId, string[] remainingHeroes)
	{
		HeroInstance hero = Singleton<UserProfileManager>.instance.userProfile.heroes[heroInstanceId];
		
		JsonData payload = NewJsonObject();
		payload["gachaBoxId"] = gachaOfferDM.sKU;
		payload["SCAmt"] = gachaOfferDM.softCurrencyCost.ToString();
		payload["heroIds"] = hero.heroDM.id;
		payload["remainingHeroCopies"] = ReportingUtils.RemainingHeroCopies(hero);
		payload["remainingHeroes"] = ReportingUtils.RemainingHeroes(remainingHeroes);
		// ReportingUtils computes both first-spin flags from the hero and the offer.
		payload["isFirstHeroSpin"] = ReportingUtils.IsFirstHeroSpin(hero);
		payload["isFirstBoxSpin"] = ReportingUtils.IsFirstBoxSpin(gachaOfferDM);
		Report(GAME, "GACHAEXEC", payload);
	}
	
	#endregion	
		
	/// <summary>
	/// Sends no fields of its own, only what Report adds.
	/// </summary>
	public static void EnergyRequested()
	{
		JsonData payload = NewJsonObject();
		Report(GAME, "ENERGYREQCLIC", payload);
	}
		
	public static void InboxClicked()
	{
		JsonData payload = NewJsonObject();
		Report(GAME, "INBOXCLIC", payload);
	}
	
	/// <summary>
	/// The click type is sent by enum name, together with the mission definition id and run uid
	/// passed in.
	/// </summary>
	public static void RateUsEvent(ReportingUtils.RateUsType rateUsType, string missionId, string missionUId)
	{
		JsonData payload = NewJsonObject();
		payload["clickType"] = rateUsType.ToString();
		payload["mDefId"] = missionId;
		payload["mUid"] = missionUId;
		
		Report(GAME, "RATEUS", payload);
	}

	/// <summary>
	/// prevScene and the action are both sent by enum name.
	/// </summary>
	public static void FBUpSell(SceneRegistry prevScene, FBAction fbAction)
	{		
		JsonData payload = NewJsonObject();
		payload["sceneName"] = prevScene.ToString();
		payload["action"] = fbAction.ToString();
		
		Report(GAME, "FBPOPUPACT", payload);
	}	

	/// <summary>
	/// The number of views arrives from the caller and is sent as a string.
	/// </summary>
	public static void FBLoginScreen(FBLoginAction fbAction, int timesSeen)
	{
		JsonData payload = NewJsonObject();
		payload["fbAction"] = fbAction.ToString();
		payload["timesSeen"] = timesSeen.ToString();
		
		Report(GAME, "FBLOGINSCREEN", payload);
	}
	#endregion

	#region Conquest events
	
	/// <summary>
	/// A bare marker event; only the Report-added fields and player state accompany it.
	/// </summary>
	public static void WorldsListDisplayedEvent()
	{
		JsonData payload = NewJsonObject();
		Report(GAME, "WORLDLIST", payload);
	}
	
	/// <summary>
	/// Planet id comes from worldDM and the difficulty integer is sent as text.
	/// </summary>
	public static void PlanetaryAchClicked(WorldDM worldDM, int difficulty)
	{
		JsonData payload = NewJsonObject();
		payload["planetId"] = worldDM.id;
		payload["difficultyId"] = difficulty.ToString();
		
		Report(GAME, "PACHVCLICK", payload);
	}
	
	/// <summary>
	/// Both fields are copied from the achievement definition without conversion.
	/// </summary>
	public static void PlanetaryAchCompleted(PlanetaryStarsAchievementDM planetAchDM)
	{
		JsonData payload = NewJsonObject();
		
		payload["planetId"] 	= planetAchDM.worldId;
		payload["difficultyId"]	= planetAchDM.difficulty;
		
		Report(GAME, "PACHVCOMP", payload);
	}
	
	#endregion
	
	#region Mission events
	
	/// <summary>
	/// The skill id comes from the hero's own skillDM, so it reflects whichever skill that hero
	/// carries at the time of the call.
	/// </summary>
	public static void HeroUseSkill(HeroInstance heroInstance, int waveNum, string missionDefId, string missionUid)
	{
		JsonData payload = NewJsonObject();
		
		payload["heroId"] = heroInstance.heroDM.id;
		payload["waveNum"] = waveNum.ToString();
		payload["skillId"] = heroInstance.skillDM.id;
		payload["missionDefId"] = missionDefId;
		payload["missionUid"] = missionUid;
		
		Report(GAME, "HEROSKILLUSE", payload);
	}
	
	/// <summary>
	/// Returns with a warning when missionDM is null, so everything below relies on it being set.
	/// heroes may be null, in which case hLvXp is an empty string.
	/// </summary>
	public static void MissionStartEvent(MissionDM missionDM, string missionUid, List<HeroInstance> heroes, List<string> passiveItems, int passiveItemCost, int difficulty)
	{
		if  (missionDM == null)
		{
			Log.Warning("Reporting.MissionStartEvent: Unable to set data because missionDM is null");
			return;
		}
		
		UserProfile userProfile = Singleton<UserProfileManager>.instance.userProfile;
		JsonData payload = NewJsonObject();
		
		payload["mdefid"] 		= (missionDM == null)? string.Empty : missionDM.id; 
		payload["mUid"]			= missionUid; 
		payload["hLvXp"]		= (heroes == null)? string.Empty : ReportingUtils.CurrentHeroesLevel(heroes);
		payload["psupc"]		= ReportingUtils.PassiveItems(passiveItems);
		payload["ptotcst"] 		= passiveItemCost.ToString();
		payload["difficulty"]	= difficulty.ToString();
		payload["actstars"] 	= (missionDM == null)? string.Empty : ReportingUtils.ActualStars(difficulty, missionDM);
		payload["mtype"] 		= (missionDM == null)? string.Empty : ((int)missionDM.missionType).ToString();
		// Both clear flags are computed at call time, before this run's result exists, so they
		// describe progress prior to this attempt.
		payload["isclrd"]      	= !MissionUtils.IsMissionComplete(missionDM.id) ? "0" : "1";
        payload["isclrddif"]   	= !MissionUtils.IsMissionDifficultyCompleted(missionDM, difficulty) ? "0" : "1";
		payload["faction"] 		= ((int)userProfile.currentSide).ToString();
		payload["initcoins"]	= missionDM.startingCoins.ToString();
		// difficulty is 1-based here: difficulty 1 reads enemyLevels[0] and 3 reads
		// enemyLevels[2]. It must therefore lie between 1 and the array length, and the mission id
		// must be a key in missionDifficultiesDM.
		payload["enemyDiffLvl"]    = ClientDataModel.current.missionDifficultiesDM[missionDM.id].enemyLevels[difficulty-1].ToString();
		// Stored as a JSON boolean, true only when first win is enabled and FirstWinDeltaTime is
		// negative.
		payload["fwbonus"]		   = userProfile.IsFirstWinEnable && userProfile.FirstWinDeltaTime < 0;		
		Report(GAME, "MISSIONSTART", payload);
	}

	/// <summary>
	/// Called at the end of each wave. boostersUsed holds the running totals for the mission so
	/// far, not just the counts for this wave.
	/// </summary>
	public static void MissionWavePassed(MissionDM missionDM, string missionUid, int waveNum, 
		BaseRuleBook ruleBook, int remCredits, Dictionary<string, int> boostersUsed, 
		Dictionary<string, string> towerUsedStatus, bool ffwd )
	{
		JsonData payload = NewJsonObject();
				
		payload["missionDefId"] = missionDM.id;
		payload["missionUid"] 	= missionUid;
		payload["isFFwd"]     	= !ffwd ? "no" : "yes";
		payload["waveNum"] 		= waveNum.ToString();
		payload["bUsedAcc"]		= ReportingUtils.DictToString(boostersUsed);
		// bUsed is filled only on the last wave. With 10 waves, waveNum 10 copies the bUsedAcc
		// text, while waves 1 to 9 send an empty string. This relies on the MissionController
		// instance's waves being the current mission's list.
		payload["bUsed"]		= (waveNum != DisposableSingleton<MissionController>.instance.waves.Count) ? string.Empty : payload["bUsedAcc"].ToString();
		payload["tstatus"] 		= ReportingUtils.DictToString(towerUsedStatus);
		payload["remDefPoints"] = ReportingUtils.DefensivePointsRemaing(ruleBook).ToString();
		payload["remCredits"] 	= remCredits.ToString();
		
		Report(GAME, "MISSIONWAVEEND", payload);
	}
	
	/// <summary>
	/// Every field comes from the MinigameReport, whose missionDM must be set. Dictionaries are
	/// flattened with DictToString.
	/// </summary>
	public static void MissionEndEvent(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = NewJsonObject();
		
		payload["mDefId"] 			= minigameReport.missionDM.id;
		payload["mUid"] 			= minigameReport.missionUid;
		payload["isFFwd"]     		= !minigameReport.fastForward ? "no" : "yes";
		payload["remdefpts"]		= minigameReport.remDefPoints.ToString();
		// The mission result is sent as its enum integer.
		payload["win_lose"] 		= ((int)minigameReport.mResult).ToString();		
		payload["tSlotsUsed"] 		= minigameReport.tSlotsUsed.ToString();
		payload["tSlotsRem"] 		= minigameReport.tSlotsRem.ToString();
		payload["remCrd"]			= minigameReport.remCredits.ToString();
		payload["bused"]			= ReportingUtils.DictToString(minigameReport.boostersUsed);
		payload["achvid"]			= ReportingUtils.DictToString(minigameReport.achvIdType);
		payload["relicIdRar"]		= ReportingUtils.DictToString(minigameReport.relicIdRarity);

		payload["xp"] 				= minigameReport.totalXP.ToString();
		payload["gmsAmt"] 			= minigameReport.softCurrencyAmount.ToString();
		payload["isftc"]        	= !minigameReport.isFirstTimeClear ? "0" : "1";
		payload["ekbyt"]    = minigameReport.enemKilledByTowers.ToString();
		payload["ekbyh"]    = minigameReport.enemKilledByHeroes.ToString();
		payload["ekbyb"]    = minigameReport.enemKilledByBooster.ToString();
		payload["srank"]    = minigameReport.starRanking.ToString();
		payload["crdused"]  = minigameReport.creditsUsed.ToString();
		payload["lastWave"] = minigameReport.lastWave.ToString();
		payload["tspent"]   = minigameReport.timeSpent.ToString();
		payload["mpass"]    = minigameReport.escapedMonsterAmount.ToString();
		payload["tsold"]    = minigameReport.towerSold.ToString();
		payload["crdbysell"]= minigameReport.creditsBySell.ToString();
		payload["bslots"]   = minigameReport.blockedSlots.ToString();
		payload["unbslots"] = minigameReport.unblockedSlots.ToString();
		payload["score"]    = minigameReport.score.ToString();
		payload["RRewards"]	= ReportingUtils.RewardItemToString(minigameReport.rouletteReward);
		
		Report(GAME, "MISSIONEND", payload);
	}
	
	/// <summary>
	/// Separate per-tower breakdown for the same mission, sent as METOWER alongside MISSIONEND.
	/// </summary>
	public static void MissionEndTowerEvent(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = NewJsonObject();
		
		payload["mDefId"] 		= minigameReport.missionDM.id;
		payload["mUid"] 		= minigameReport.missionUid;
		payload["tused"] 		= ReportingUtils.DictToString(minigameReport.towerUsedNumber);
		payload["tstatus"] 		= ReportingUtils.DictToString(minigameReport.towerUsedStatus);
		
		Report(GAME, "METOWER", payload);
	}
	
	public static void MissionRate(MissionDM missionDM, string missionUid, int rate, bool isFirstTime)
	{
		JsonData payload = NewJsonObject();
		
		payload["missionDefId"] = missionDM.id;
		payload["missionUid"] 	= missionUid;
		payload["rate"]			= rate.ToString(); 
		// First-time rating is sent as "1", otherwise "0".
		payload["isFirstTime"]	= !isFirstTime ? "0" : "1";
		
		Report(GAME, "MISSIONRATE", payload);
	} 
	#endregion
	#region Tutorials

	/// <summary>
	/// Looks up the step's event id; -1 marks steps that send nothing. The step must be a key in
	/// TutorialState.eventIds.
	/// </summary>
	public static void TutorialStep(TutorialState.Step step)
	{
		int eventId = TutorialState.eventIds[step];
		
		if(eventId == -1)
		{
			return;
		}
		
		// The step's enum name becomes the reported step name.
		TutorialStep(step.ToString(), eventId); 
	}
	
	/// <summary>
	/// The event id is folded into the event name, so id 7 is reported as "TUTSTEP_7" under the
	/// FUNNEL class. extraParameters defaults to an empty string.
	/// </summary>
	public static void TutorialStep(string stepName, int eventId, string extraParameters = "")
	{
		JsonData payload = NewJsonObject();
		
		payload["step"] 	= stepName;
		payload["extra"]	= extraParameters;
		
		string eventName = string.Format("TUTSTEP_{0}", eventId);
		
		Report(FUNNEL, eventName, payload); 
	}
	
	/// <summary>
	/// Records the last step reached before skipping, under FUNNEL with the fixed id TUTSKIP.
	/// </summary>
	public static void TutorialSkip(string lastStepName)
	{
		JsonData payload = NewJsonObject();
		payload["lastStepName"] = lastStepName;
		
		Report(FUNNEL, "TUTSKIP", payload);
	}
	#endregion
	#region Events and Arenas
	
	/// <summary>
	/// Base payload for event and arena reports. eid is "OFF" when no event is running, otherwise
	/// the event id, and evpts comes from ReportingUtils. Each call builds a new object, so callers
	/// can add fields without affecting one another.
	/// </summary>
	private static JsonData EventGeneralPayload()
	{
		SWTDEventDM currentEvent = Singleton<SWTDEventManager>.instance.currentEvent;
		
		JsonData payload = NewJsonObject();
		payload["eid"] = (currentEvent == null) ? "OFF" : currentEvent.id;
		payload["evpts"] = ReportingUtils.EventDailyPoints();
		return payload;
	}

	/// <summary>
	/// Carries only the general event fields.
	/// </summary>
	public static void GoToEvent()
	{
		Report(GAME, "GOTOEVENT", EventGeneralPayload());
	}

	public static void GoToArena()
	{
		Report(GAME, "GOTOARENA", EventGeneralPayload());
	}
		
	public static void EventSaleClick()
	{		
		Report(GAME, "EVENTSALECLICK", EventGeneralPayload());
	}
	
	public static void ArenaSaleClick()
	{		
		Report(GAME, "ARENASALECLICK", EventGeneralPayload());
	}
	
	#region Challenge Events	
	
	/// <summary>
	/// Needs both missionDM and challengeDM; if either is null it logs a warning and sends nothing.
	/// Because the payload starts from EventGeneralPayload, it also carries eid and evpts.
	/// </summary>
	public static void EventChallengeStart(MissionDM missionDM, string missionUid, ChallengeDM challengeDM, List<HeroInstance> heroes, List<string> passiveItems, int passiveItemCost, ChallengeDifficulty difficulty, int towerLevel, bool challengeBoost, Dictionary<string, int> tickets, float frenzy)
	{
		if (missionDM == null)
		{
			Log.Warning("Reporting.EventChallengeStart: Unable to set data because missionDM is null");
			return;
		}
		if (challengeDM == null)
		{
			Log.Warning("Reporting.EventChallengeStart: Unable to set data because challengeDM is null");
			return;
		}
		
		JsonData payload = EventGeneralPayload();
		payload["mdefid"] 		= missionDM.id;
		payload["challengeId"]  = challengeDM.id;
		payload["mUid"]			= missionUid;
		payload["challengeTypes"]  = ReportingUtils.EventChallengeTypes(challengeDM);
		// "-1" when no boost was applied, otherwise the challenge's boostCost as text.
		payload["boosterTicket"]   = !challengeBoost ? "-1" : challengeDM.boostCost.ToString();
		payload["hLvXp"]		= (heroes == null) ? string.Empty : ReportingUtils.CurrentHeroesLevel(heroes);
		payload["psupc"]		= ReportingUtils.PassiveItems(passiveItems);
		payload["ptotcst"]		= passiveItemCost.ToString();
		payload["missionDif"]   = ((int)difficulty).ToString();
		payload["mtype"] 		= ((int)missionDM.missionType).ToString();
		payload["faction"] 		= ((int)Singleton<UserProfileManager>.instance.userProfile.currentSide).ToString();
		payload["initcoins"]	= missionDM.startingCoins.ToString();
		payload["tktchg"]  		= ReportingUtils.DictToString(tickets);
		payload["isFrenzy"]		= frenzy.ToString();
		// The "difficulty" key holds towerLevel as a number, while the ChallengeDifficulty value
		// goes to missionDif as an integer string.
		payload["difficulty"] 	= towerLevel;
		Report(GAME, "MISSIONEVENTSTART", payload);
	}
	
	/// <summary>
	/// Reads one entry each for EASY, MEDIUM and HARD from challengeTypes. elec holds the chosen
	/// difficulty as its enum integer.
	/// </summary>
	public static void EventChallengeStartOptions(string missionUid, Dictionary<ChallengeDifficulty, string> challengeTypes, ChallengeDifficulty difficulty)
	{
		JsonData payload = EventGeneralPayload();
		payload["muid"] 	= missionUid;
		payload["dif1"]		= challengeTypes.TryGetValue(ChallengeDifficulty.EASY);
		payload["dif2"] 	= challengeTypes.TryGetValue(ChallengeDifficulty.MEDIUM);
		payload["dif3"]		= challengeTypes.TryGetValue(ChallengeDifficulty.HARD);
		payload["elec"] 	= ((int)difficulty).ToString();
		Report(GAME, "CHSTARTOPT", payload);
	}
	
	#endregion
	
	#region Arena Events
		
	/// <summary>
	/// Shares the id MISSIONEVENTSTART with EventChallengeStart but has no mission definition or
	/// challenge fields. epboost and initcoins are stored as JSON numbers, not strings.
	/// </summary>
	public static void EventArenaStart(int startingCoins, string missionUid, List<HeroInstance> heroes, List<string> passiveItems, int passiveItemCost, int towerLevel, Dictionary<string, int> tickets, float epboost)
	{
		JsonData payload = EventGeneralPayload();
		payload["tktchg"]  		= ReportingUtils.DictToString(tickets);
		payload["mUid"]			= missionUid;
		payload["epboost"]		= epboost;
		payload["psupc"]		= ReportingUtils.PassiveItems(passiveItems);
		payload["ptotcst"]		= passiveItemCost.ToString();
		payload["faction"] 		= ((int)Singleton<UserProfileManager>.instance.userProfile.currentSide).ToString();
		payload["initcoins"]	= startingCoins;
		payload["hLvXp"]		= (heroes == null) ? string.Empty : ReportingUtils.CurrentHeroesLevel(heroes);
		Report(GAME, "MISSIONEVENTSTART", payload);
	}
	
	/// <summary>
	/// Each entry becomes "key_value", joined by commas with no trailing comma: towers t1=on and
	/// t2=off give "t1_on,t2_off" in enumeration order. An empty dictionary gives an empty string.
	/// </summary>
	public static void EventArenaTowers(string missionUId, Dictionary<string, string> towers)
	{
		string[] array = new string[towers.Count];
		int counter = 0;
		foreach(KeyValuePair<string,string> entry in towers)
        {
			array[counter] = entry.Key+"_"+entry.Value;
			++counter;
        }
		JsonData payload = NewJsonObject();
		payload["mUid"] = missionUId;
		payload["tower_status"] = string.Join(",", array);
		Report(GAME, "MSARENAT", payload);
	}
	#endregion
	
	#region Wave Passed
	/// <summary>
	/// Same fields and final-wave rule as MissionWavePassed, plus the general event fields, sent as
	/// WAVEEVENTEND.
	/// </summary>
	public static void EventWavePassed(MissionDM missionDM, string missionUid, int waveNum, 
		BaseRuleBook ruleBook, int remCredits, Dictionary<string, int> boostersUsed, 
		Dictionary<string, string> towerUsedStatus, bool ffwd)
	{
		JsonData payload = EventGeneralPayload();
				
		payload["missionDefId"] = missionDM.id;
		payload["missionUid"] 	= missionUid;
		payload["isFFwd"]     	= !ffwd ? "no" : "yes";
		payload["waveNum"] 		= waveNum.ToString();
		payload["bUsedAcc"]		= ReportingUtils.DictToString(boostersUsed);
		payload["bUsed"]		= (waveNum != DisposableSingleton<MissionController>.instance.waves.Count) ? string.Empty : payload["bUsedAcc"].ToString();
		payload["tstatus"] 		= ReportingUtils.DictToString(towerUsedStatus);
		payload["remDefPoints"] = ReportingUtils.DefensivePointsRemaing(ruleBook).ToString();
		payload["remCredits"] 	= remCredits.ToString();
		
		Report(GAME, "WAVEEVENTEND", payload);	
	}

	/// <summary>
	/// Also sent as WAVEEVENTEND. It is set apart from the challenge version by lostInWave,
	/// enemkill, skill, shield, toweract and frenzy.
	/// </summary>
	public static void ArenaWavePassed(MissionDM missionDM, string missionUid, int waveNum, bool lostInWave,
		int enemiesKilled, int enemiesTotal, int frenzyTimes, int remCredits, Dictionary<string, int> boostersUsed,
		Dictionary<string, int> heroSkillsUsedNumber, Dictionary<string, int> towerUsedNumber, int shieldTimes, bool ffwd)
	{
		JsonData payload = EventGeneralPayload();
		
		payload["missionDefId"] 	= missionDM.id;
		payload["mUid"]				= missionUid;
		payload["isFFwd"]     		= !ffwd ? "no" : "yes";
		payload["lostInWave"] 		= !lostInWave ? "no" : "yes";
		// Killed and total are joined with an underscore, so 12 of 30 gives "12_30".
		payload["enemkill"] 		= string.Format("{0}_{1}", enemiesKilled, enemiesTotal);
		payload["waveNum"] 			= waveNum.ToString();
		payload["bused"]			= ReportingUtils.DictToString(boostersUsed);
		payload["remCredits"]		= remCredits.ToString();
		payload["skill"] 			= ReportingUtils.DictToString(heroSkillsUsedNumber);
		payload["shield"] 			= shieldTimes.ToString();
		payload["toweract"] 		= ReportingUtils.DictToString(towerUsedNumber); 
		payload["frenzy"] 			= frenzyTimes.ToString();
		
		Report(GAME, "WAVEEVENTEND", payload);	
	}
	#endregion
		
	#region Mission End
	
	/// <summary>
	/// Mirrors MissionEndEvent but uses the id MISSIONEVENTEND. It reports score under eventptswon
	/// and adds the special-enemy multiplier and the special wave.
	/// </summary>
	public static void EventChallengeEnd(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = EventGeneralPayload();
		payload["mDefId"] 			= minigameReport.missionDM.id;
		payload["mUid"] 			= minigameReport.missionUid;
		payload["isFFwd"]     		= !minigameReport.fastForward ? "no" : "yes";
		payload["remdefpts"]		= minigameReport.remDefPoints.ToString();
		payload["win_lose"] 		= ((int)minigameReport.mResult).ToString();		
		payload["tSlotsUsed"] 		= minigameReport.tSlotsUsed.ToString();
		payload["tSlotsRem"] 		= minigameReport.tSlotsRem.ToString();
		payload["remCrd"]			= minigameReport.remCredits.ToString();
		payload["bused"]			= ReportingUtils.DictToString(minigameReport.boostersUsed);
		payload["achvid"]			= ReportingUtils.DictToString(minigameReport.achvIdType);
		payload["relicIdRar"]		= ReportingUtils.DictToString(minigameReport.relicIdRarity);
		payload["xp"] 				= minigameReport.totalXP.ToString();
		payload["gmsAmt"] 			= minigameReport.softCurrencyAmount.ToString();
		payload["isftc"]        	= !minigameReport.isFirstTimeClear ? "0" : "1";
		payload["ekbyt"]    = minigameReport.enemKilledByTowers.ToString();
		payload["ekbyh"]    = minigameReport.enemKilledByHeroes.ToString();
		payload["ekbyb"]    = minigameReport.enemKilledByBooster.ToString();
		payload["srank"]    = minigameReport.starRanking.ToString();
		payload["crdused"]  = minigameReport.creditsUsed.ToString();
		payload["lastWave"] = minigameReport.lastWave.ToString();
		payload["tspent"]   = minigameReport.timeSpent.ToString();
		payload["mpass"]    = minigameReport.escapedMonsterAmount.ToString();
		payload["tsold"]    = minigameReport.towerSold.ToString();
		payload["crdbysell"]= minigameReport.creditsBySell.ToString();
		payload["bslots"]   = minigameReport.blockedSlots.ToString();
		payload["unbslots"] = minigameReport.unblockedSlots.ToString();
		payload["eventptswon"]   = minigameReport.score.ToString();
		payload["RRewards"]	= ReportingUtils.RewardItemToString(minigameReport.rouletteReward);
		payload["specialEnemy"]				= minigameReport.specialEnemyMultiplier.ToString();
		payload["specialWave"]				= minigameReport.specialWave;
		
		Report(GAME, "MISSIONEVENTEND", payload);
	}
	
	
	/// <summary>
	/// Arena end also uses MISSIONEVENTEND. It takes eventptswon from eventPointsTotal rather than
	/// score and has no mission definition id.
	/// </summary>
	public static void EventArenaEnd(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = EventGeneralPayload();
		payload["mUid"] 			= minigameReport.missionUid;		
		payload["isFFwd"]     		= !minigameReport.fastForward ? "no" : "yes";
		payload["eventptswon"] 		= minigameReport.eventPointsTotal.ToString();
		// "yes" only when the run's total is strictly greater than EventDailyPointsValue. With a
		// value of 500, a total of 500 gives "no" and 501 gives "yes".
		payload["ismax"]		    = minigameReport.eventPointsTotal <= ReportingUtils.EventDailyPointsValue() ? "no" : "yes";
		payload["RRewards"]	        = ReportingUtils.RewardItemToString(minigameReport.rouletteReward);
		payload["specialWave"]	    = minigameReport.specialWave;
		payload["win_lose"] 		= ((int)minigameReport.mResult).ToString();		
		payload["remCrd"]			= minigameReport.remCredits.ToString();
		payload["bused"]			= ReportingUtils.DictToString(minigameReport.boostersUsed);
		payload["skill"] 			= ReportingUtils.DictToString(minigameReport.heroSkillUsedNumber);
		payload["shield"]			= minigameReport.totalShieldsUsed.ToString(); 
		payload["toweract"] 		= ReportingUtils.DictToString(minigameReport.towerActivationsNumber);
		payload["achvid"]			= ReportingUtils.DictToString(minigameReport.achvIdType);
		payload["relicIdRar"]		= ReportingUtils.DictToString(minigameReport.relicIdRarity);
		payload["gmsAmt"] 			= minigameReport.softCurrencyAmount.ToString();
		payload["ekbyt"]    		= minigameReport.enemKilledByTowers.ToString();
		payload["ekbyh"]   			= minigameReport.enemKilledByHeroes.ToString();
		payload["ekbyb"]    		= minigameReport.enemKilledByBooster.ToString();
		payload["crdused"]  		= minigameReport.creditsUsed.ToString();
		payload["lastWave"] 		= minigameReport.lastWave.ToString();
		payload["tspent"]   		= minigameReport.timeSpent.ToString();
		payload["frenzy"]   		= minigameReport.totalFrenzyActivations.ToString();
		
		Report(GAME, "MISSIONEVENTEND", payload);
	}
	
	/// <summary>
	/// Reports only the item-capture usage, flattened by DictToString, under ITEMCAPT.
	/// </summary>
	public static void EventArenaPowerUpsEnd(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = EventGeneralPayload();
		payload["mUid"] 			= minigameReport.missionUid;
		payload["itemcapt"] 		= ReportingUtils.DictToString(minigameReport.itemsCaptureUsed);
		
		Report(GAME, "ITEMCAPT", payload);
	}
	
	/// <summary>
	/// Challenge-event counterpart of MissionEndTowerEvent, sent as METOWERCHAEVT with the general
	/// event fields.
	/// </summary>
	public static void EventChallengeTowerEnd(ReportingUtils.MinigameReport minigameReport)
	{
		JsonData payload = EventGeneralPayload();
		payload["mDefId"] 		= minigameReport.missionDM.id;
		payload["mUid"] 		= minigameReport.missionUid;
		payload["tused"] 		= ReportingUtils.DictToString(minigameReport.towerUsedNumber);
		payload["tstatus"] 		= ReportingUtils.DictToString(minigameReport.towerUsedStatus);
		
		Report(GAME, "METOWERCHAEVT", payload);
	}
	#endregion
	
	#endregion	
	#region Util

	/// <summary>
	/// Creates a LitJson value typed as an object from the start, so payloads that get no fields
	/// still serialize as a JSON object.
	/// </summary>
	private static JsonData NewJsonObject()
	{
		JsonData jsonObject = new JsonData();
		jsonObject.SetJsonType(JsonType.Object);
		return jsonObject;
	}
	
	// Necessary data that should be sent on all events
	private static JsonData GetPlayerState()
	{
		// Device fields are set before the profile check, so they are present even when no profile
		// is loaded.
		JsonData playerState = NewJsonObject();
		playerState["osl"]        = Application.systemLanguage.ToString();
		playerState["ost"]		  = SystemInfo.operatingSystem;
		playerState["hwty"]		  = SystemInfo.deviceModel;
		UserProfile userProfile   = Singleton<UserProfileManager>.instance.userProfile;
		// With no profile loaded, the snapshot holds only osl, ost and hwty.
		if (userProfile == null)
		{
			return playerState;
		}
		
		playerState["uid"]        = userProfile.basicUserData._id.ToString();
		playerState["crd"]        = userProfile.hardCurrentyAmount.ToString();
		playerState["gms"]        = userProfile.softCurrencyAmount.ToString();
		playerState["acct"]		  = ((int)userProfile.accountType).ToString();
		playerState["pRank"]	  = userProfile.userRank.ToString();
		playerState["rPts"]	      = userProfile.basicUserData.rankPoints.ToString();
		// iRwdAmt is always the constant "0".
		playerState["iRwdAmt"]	  = "0";
		// Achievement counts per trophy tier, stored as whatever AchievementCount returns.
		playerState["brz"]		  = Singleton<AchievementUtils>.instance.AchievementCount(TrophyType.BRONZE);
		playerState["svr"]		  = Singleton<AchievementUtils>.instance.AchievementCount(TrophyType.SILVER);
		playerState["gld"]		  = Singleton<AchievementUtils>.instance.AchievementCount(TrophyType.GOLD);
		playerState["plt"]		  = Singleton<AchievementUtils>.instance.AchievementCount(TrophyType.PLATINUM);
		playerState["dhLvMaxLv"]  = ReportingUtils.HeroesLevel(ForceSide.DARK_SIDE);
		playerState["lhLvMaxLv"]  = ReportingUtils.HeroesLevel(ForceSide.LIGHT_SIDE);
		playerState["regAt"]	  = userProfile.basicUserData.registrationTs.ToString();
        playerState["fpur"]       = userProfile.basicUserData.firstHardCurrencyPurchaseTs.ToString();
		playerState["tpaid"]      = userProfile.basicUserData.totalHardCurrencySpent.ToString();
		playerState["asupcAmt"]   = ReportingUtils.ActiveSupport(userProfile);
		playerState["trlc"]		  = ReportingUtils.UserTowerRelics(userProfile.towers);
		playerState["hrlc"]       = ReportingUtils.DeckRelics(userProfile.decks);
		playerState["hmcl"]       = MissionUtils.GetFarthestMissionIdPerForceSide(ForceSide.LIGHT_SIDE);
		playerState["hmcd"]       = MissionUtils.GetFarthestMissionIdPerForceSide(ForceSide.DARK_SIDE);
		playerState["tsLvXp"]     = ReportingUtils.GetTowerLevels(userProfile.towers);
		playerState["genuine"]    = ReportingUtils.CheckGenuine();
		playerState["name"]       = userProfile.basicUserData.name;
		playerState["swd"]        = ReportingUtils.GetTotalStarsPerWorld(ForceSide.DARK_SIDE);
		playerState["swl"]        = ReportingUtils.GetTotalStarsPerWorld(ForceSide.LIGHT_SIDE);
		
		SWTDEventDM currentEvent  = Singleton<SWTDEventManager>.instance.currentEvent;
        // Arena status gates the epbamt field further down.
        bool isArena = currentEvent != null && currentEvent.sWTDEventType == SWTDEventType.ARENA;

		// eid, ety and estartts read "OFF" when no event is running.
		playerState["eid"]        = (currentEvent == null) ? "OFF" : currentEvent.id;
        playerState["ety"]        = (currentEvent == null) ? "OFF" : currentEvent.sWTDEventType.ToString();
		playerState["eday"]       = ReportingUtils.EventDay();
		playerState["evpts"]      = ReportingUtils.EventDailyPoints();
		playerState["evbracket"]  = ReportingUtils.EventBracket();
		playerState["bpos"]       = ReportingUtils.EventDailyPosition();
		// Ticket amounts read "0" when no event is running, and epbamt reads "0" unless the
		// current event is of type ARENA.
		playerState["ptktamt"]    = currentEvent == null ? "0" : userProfile.premiumTicketsAmount.ToString();
		playerState["ftktamt"]    = currentEvent == null ? "0" : userProfile.freeTicketsAmount.ToString();
		playerState["epbamt"]     = (!isArena)? "0" : userProfile.epBoostAmount.ToString();
		playerState["estartts"]   = (currentEvent == null) ? "OFF" : currentEvent.startTimestamp;
		
		// Event-wide aggregates come from ReportingUtils and are sent even when no event is
		// running.
		playerState["gacplamt"]   = ReportingUtils.ActiveEventPlayers();
		playerState["gavgevpt"]   = ReportingUtils.AverageEventPoints();
		playerState["gmaxevpt"]   = ReportingUtils.MaxEventPoints();
		playerState["bstscr"]     = ReportingUtils.BestDailyScore();
		
		// Age range and gender are empty strings unless the user is logged in with Facebook.
		playerState["ar"]		  = (!userProfile.IsLoggedWithFacebook) ? string.Empty : userProfile.socialData.ageRange;
		playerState["gen"]		  = (!userProfile.IsLoggedWithFacebook) ? string.Empty : userProfile.socialData.gender;
		
		return playerState;
	}
	
	/// <summary>
	/// evcl and environment are added before serialization so they appear in the payload string.
	/// The player state is then rebuilt on every call, so it reflects the profile at the moment of
	/// sending. Both are sent as JSON strings with the event id.
	/// </summary>
	private static void Report(string evcl, string evId, JsonData _payload)
	{
		_payload["evcl"] = evcl;
		_payload["environment"] = AppConfig.specName;
		string payload = _payload.ToJson().ToString();
		JsonData outPlayerState = GetPlayerState();
		string playerState = outPlayerState.ToJson().ToString();
		// When traceAnalytics is on, the id and both JSON strings are also written to the info log
		// before sending.
		if (AppConfig.traceAnalytics)
		{
			Log.Info("Reporting: {0} {1} {2}",  evId, payload, playerState);
		}
		Mobage.Analytics.reportGameEvent(evId, payload, playerState);
	}

	#endregion
}
