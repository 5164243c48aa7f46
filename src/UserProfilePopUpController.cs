/*
 * A popup showing a user's profile: name and tag, rank with a progress bar, avatar, the hero deck
 * for one force side and a grid of achievements. Start fills all of it from the popup model.
 * SwitchForceSide redraws only the heroes, and ShowAchievement, fired by a slot click, highlights
 * that slot and shows its description and rarity. The popup counter is raised in Start and lowered
 * in OnDestroy.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class UserProfilePopUpController : PopupController {
	public class Model : PopupDataModel {
		public string userId;
		public User user;
		public Texture picture;
	}

	public UILabel userNameLabel;
	public UILabel userIdLabel;
	public UILabel userRankLabel;
	public UILabel userPointsLabel;
	public UITexture userPicture;
	public UISprite rankBar;
	public UILabel achievementDescriptionLabel;
	public UILabel achievementRarityLabel;
	public UILabel achievementsCounterLabel;
	public AchievementListItemController[] achievementSlots;
	public HeroDeckContainerController[] heroDeckControllers;
	public UILabel tapLabel;
	public GameObject switchLightContainer;
	public GameObject switchDarkContainer;

	private Model popupModel;
	private ForceSide currentSide;
	private List<UserAchievement> achievementList;

	/// <summary>
	/// Downloads the avatar first, then reads it from the avatar cache; the texture is left
	/// unchanged if none is found.
	/// </summary>
	private IEnumerator SetAvatarPicture() {
		yield return StartCoroutine(LeaderBoards.UserAvatarsManager.DownloadUserAvatar(popupModel.userId, null, popupModel.user.photo));
		var picture = LeaderBoards.UserAvatarsManager.GetUserPicture(popupModel.userId, null);
		if(picture != null) {
			userPicture.mainTexture = picture;
		}
	}

	protected override void Start() {
		PopupManager.popupIdCounter++;
		popupModel = PopupManager.CurrentPopupDM as Model;
		// nome
		if(string.IsNullOrEmpty(popupModel.user.name)) {
			userNameLabel.text = string.Empty;
			userIdLabel.text = string.Empty;
		} else {
			// For "Ann#42" the name label gets "Ann" and the id label gets "#42"; without a '#',
			// the id label stays empty.
			var name = popupModel.user.name.Split('#');
			userNameLabel.text = name.Length > 0 ? name[0] : string.Empty;
			userIdLabel.text = name.Length > 1 ? '#' + name[1] : string.Empty;
		}
		// ranking
		var points = popupModel.user.rankPoints;
		var rank = AchievementUtils.UserRank(points);
		userRankLabel.text = rank.ToString();
		userPointsLabel.text = points.ToString();
		// This is the progress inside the current rank. With 100 points per rank, 250 points and
		// rank 2, the bar is 2.5 - 2 = 0.5.
		rankBar.fillAmount = 1.0f * popupModel.user.rankPoints / ClientDataModel.current.generalConfigDM.pointsToRankUp - rank;
		// avatar
		if(popupModel.picture != null) {
			userPicture.mainTexture = popupModel.picture;
		} else {
			StartCoroutine(SetAvatarPicture());
		}
		// heróis
		currentSide = UserProfileManager.instance.userProfile.currentSide;
		UpdateHeroUI();
		// achievements
		if(popupModel.user.achievements.Length == 0) {
			tapLabel.gameObject.SetActive(false);
		}
		achievementList = new List<UserAchievement>(popupModel.user.achievements);
		achievementList.Sort((a, b) => a.rarity < b.rarity ? -1 : a.rarity > b.rarity ? 1 : 0);
		// i indexes the slots and y the sorted list. Entries missing from the achievement data or
		// hidden from the collection are skipped without using a slot, and slots left after the
		// list runs out are configured empty.
		for(int i = 0, y = 0; i < achievementSlots.Length; ) {
			if(y < achievementList.Count) {
				var achievement = ClientDataModel.current.achievementsDM.TryGetValue(achievementList[y++].achievementId);
				if(achievement == null || !achievement.isVisibleInCollection) {
					continue; // pula para o próximo
				}
				achievementSlots[i].Configure(i >= achievementList.Count ? null : achievement);
				i++;
			} else {
				achievementSlots[i].Configure(null);
				i++;
			}
		}
		UpdateAchievementLabel(null);
		// The total counts enabled achievements that are visible in the collection, plus hidden
		// ones the local player's own profile has fully completed.
		var total = ClientDataModel.current.achievementsDM.Values.Count(item => {
			if(ClientDataModel.current.IsAchievementEnabled(item.achievementType) == false) {
				return false;
			}
			if(item.isVisibleInCollection) {
				return true;
			}
			var userAchievement = UserProfileManager.instance.userProfile.achievements.TryGetValue(item.id);
			return (userAchievement == null || userAchievement.progress != 1.0f) ? false : true;
		});
		// The counter shows this user's achievement count, including entries skipped above,
		// against that total.
		this.achievementsCounterLabel.SetLocalizationParameters(new object[]{ achievementList.Count, total });
	}

	void OnDestroy () {
		PopupManager.popupIdCounter--;
	}

	private void UpdateHeroUI() {
		// Each switch button offers the side not currently shown.
		switchLightContainer.SetActive(currentSide != ForceSide.LIGHT_SIDE);
		switchDarkContainer.SetActive(currentSide == ForceSide.LIGHT_SIDE);
		var heroes = new List<HeroDM>();
		var heroesStr = currentSide != ForceSide.LIGHT_SIDE ? popupModel.user.decks.darkSide : popupModel.user.decks.lightSide;
		foreach(var item in heroesStr) {
			HeroDM heroDM;
			// Deck ids unknown to the hero data are dropped.
			if(ClientDataModel.current.heroesDM.TryGetValue(item, out heroDM)) {
				heroes.Add(heroDM);
			}			
		}
		var fillSlots = heroes.Count;
		HeroSlots slots = popupModel.user.heroSlots;
		if(slots != null) {
			// The slot count defaults to the number of heroes but follows the user's per-side hero
			// slots when present.
			fillSlots = currentSide != ForceSide.LIGHT_SIDE ? slots.darkSide : slots.lightSide;
		}
		// Three passes fill heroes, then empty unlocked slots, then locked ones. For example, 2
		// heroes, 3 slots and 5 controllers give controllers 0-1 heroes, 2 empty and 3-4 locked.
		int i = 0;
		for(;i < heroes.Count && i < fillSlots && i < heroDeckControllers.Length; i ++) {
			heroDeckControllers[i].Configure(false, heroes[i]);
		}
		for(; i < fillSlots && i < heroDeckControllers.Length; i ++) {
			heroDeckControllers[i].Configure(false);
		}
		for(; i < heroDeckControllers.Length; i ++) {
			heroDeckControllers[i].Configure(true);
		}
		
	}

	private void UpdateAchievementLabel(AchievementDM ach) {
		achievementDescriptionLabel.gameObject.SetActive(ach != null);
		achievementRarityLabel.gameObject.SetActive(ach != null);
		if(ach != null) {
			achievementDescriptionLabel.SetLocalizationParameters(new object[] { ach.name, ach.description });
			// Rarity comes from the user's own list entry and is multiplied by 100 with up to two
			// decimals, so 0.125 becomes "12.5".
			var userAch = achievementList.Find(ua => ua.achievementId == ach.id);
			achievementRarityLabel.gameObject.SetActive(userAch != null);
			if(userAch != null) {
				achievementRarityLabel.SetLocalizationParameters(new object[] { (100.0f * userAch.rarity).ToString("0.##") });
			}
		}
	}

	public void SwitchForceSide() {
		currentSide = currentSide != ForceSide.LIGHT_SIDE ? ForceSide.LIGHT_SIDE : ForceSide.DARK_SIDE;
		UpdateHeroUI();
	}

	public void ShowAchievement() {
		foreach(var item in achievementSlots) {
			item.SetBackground(false);
		}
		// UIEventTrigger.current is the object whose trigger fired, and it must carry an
		// AchievementListItemController.
		var clickedAchievement = UIEventTrigger.current.GetComponent<AchievementListItemController>();
		clickedAchievement.SetBackground(true);
		UpdateAchievementLabel(clickedAchievement.achievement);
		tapLabel.gameObject.SetActive(false);
	}
}
