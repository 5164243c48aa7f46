/*
 * Shows an achievement popup with a medal sprite chosen from the trophy type and one slot per
 * reward item. It then plays the inherited show-and-dismiss animation. Start reads the model from
 * PopupManager and registers Initialize to run at OnlineReady. Initialize fills the view, reports
 * planetary achievements and starts ShowContainerCoroutine.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Standard AchievementPopUpController controller
/// </summary>
public class AchievementPopUpController : BaseAchievementPopUpController
{
	public class Model:PopupDataModel
	{
		public AchievementDM achievement;
	}

	public UISprite medalSprite;

	public AchievementRewardController[] rewardContainers;
	public RewardIconHandler rewardIconHandlerPrefab;


	private AchievementPopUpController.Model popupModel;

	protected override void Start ()
	{
		base.Start ();

		popupModel = PopupManager.CurrentPopupDM as AchievementPopUpController.Model;

		// Initialize runs once InitializationManager reaches OnlineReady.
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady,Initialize);

		// With no model, this waits for BootReady and then calls GoOnline so the OnlineReady
		// callback above can fire.
		if (popupModel == null) {
			Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.BootReady, () =>
			{
				Singleton<InitializationManager>.instance.GoOnline();
			});
		}
	}

	private void Initialize()
	{
		// A missing model is replaced by a sample rank achievement with two random rewards and a
		// bronze trophy.
		if (popupModel == null) {
			popupModel = new Model ();
			popupModel.achievement= new AchievementDM(new PlayerRankAchievementDM("test",2));
			popupModel.achievement.achievementRewardId = "AR0002";
			popupModel.achievement.rewards.rewardItems = new List<RewardItem> {RewardUtils.CreateRandomReward (),RewardUtils.CreateRandomReward()}.ToArray();
			popupModel.achievement.trophyType = TrophyType.BRONZE;
		}

		// Every reward slot is hidden through its parent object first, so slots without a reward
		// stay hidden.
		foreach (var rc in rewardContainers) {
			rc.transform.parent.gameObject.SetActive (false);
		}

		medalSprite.spriteName = popupModel.achievement.trophyType.GetMedalSpriteName();

		if (popupModel.achievement.rewards != null && popupModel.achievement.rewards.rewardItems != null && popupModel.achievement.rewards.rewardItems.Length > 0)
		{
			// Reward i goes into rewardContainers[i], so the array must hold at least as many
			// containers as there are reward items. With two rewards, only the first two slots are
			// shown.
			for (int i=0;i< popupModel.achievement.rewards.rewardItems.Length;i++) {
				var r =popupModel.achievement.rewards.rewardItems [i];
				rewardContainers [i].transform.parent.gameObject.SetActive (true);
				rewardContainers [i].Configure(r.rewardType,r.rewardId,r.rewardAmount);
			}
		}

		// Planetary achievements are reported only when their id is found in the client's
		// planetary stars data.
		if (popupModel.achievement.achievementType == AchievementType.PLANETARY_ACHIEVEMENT) {
			PlanetaryStarsAchievementDM planetaryAchievementDM = ClientDataModel.current.planetaryStarsAchievementDM.TryGetValue(popupModel.achievement.id);
			if(planetaryAchievementDM != null)
			{
				Reporting.PlanetaryAchCompleted(planetaryAchievementDM);
			}
		}

		StartCoroutine (ShowContainerCoroutine ());



	}


}
