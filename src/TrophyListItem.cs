/*
 * Fills one trophy row with up to two achievement entries described by items. On first use of an
 * entry it creates one reward icon per reward slot and hands each to the matching reward
 * controller. It then shows name, description, medal, progress and rank points, or hides the entry
 * when no achievement is given. Reward slots appear only for incomplete achievements with rewards,
 * up to the number of slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class TrophyListItem : MonoBehaviour 
{
	[SerializeField] public ItemData[] items;
	public RewardIconHandler rewardIconHandlerPrefab;

	/// <summary>
	/// Entries that have already received reward icons, so rows reused by the list do not create
	/// them again.
	/// </summary>
	private List<ItemData> prefabsInstantiated = new List<ItemData>();

	[System.Serializable]
	public struct ItemData
	{
		public GameObject root;
		public UISprite medalSprite;
		public UISprite lockedSprite;
		public UILabel nameLabel;
		public UILabel descriptionLabel;
		public UISprite lockedIconSprite;
		public AchievementRewardController[] achievementRewardList;
		public UILabel percentageLabel;
		public UILabel pointsLabel;
		public GameObject circularPercentageContainer;
		public UISprite circularFilledSprite;
		public Transform[] rewardIconContainer;
	}	
	
	public void Configure(int instanceId, AchievementDM ach, Achievement achievement)
	{
		// Indexes beyond the configured entries are ignored.
		if (instanceId < items.Length)
			Configure(items[instanceId], ach, achievement);
	}

	private void Configure(ItemData item, AchievementDM achDM, Achievement achievement)
	{
		// Icon creation runs once per entry: the Contains check fails after the first pass of this
		// loop, and an entry with no reward slots gets no icons.
		for (int k = 0; k < item.achievementRewardList.Length; ++k)
		{
			item.achievementRewardList[k].gameObject.SetActive(true);

			if (!prefabsInstantiated.Contains(item))
			{
				prefabsInstantiated.Add(item);
				for (int i = 0; i < item.achievementRewardList.Length; ++i)
				{
					RewardIconHandler rewardIconHandler = GameObject.Instantiate(rewardIconHandlerPrefab) as RewardIconHandler;
					item.rewardIconContainer[i].gameObject.transform.MakeChild(rewardIconHandler.gameObject.transform);

					item.rewardIconContainer[i].gameObject.SetLayerOnAllRecursive(this.gameObject.layer);
					item.achievementRewardList[i].rewardIconHandler = rewardIconHandler;
				}
			}
		}

		bool completed = achievement != null && achievement.progress == 1f;

		if (achDM == null)
		{
			item.root.SetActive(false);
		}
		else
		{
			item.root.SetActive(true);
			item.nameLabel.text = achDM.name;
			item.descriptionLabel.text = achDM.description;

            item.medalSprite.gameObject.SetActive(completed);
			item.lockedSprite.gameObject.SetActive(!completed);
			item.medalSprite.spriteName = AchievementUtils.GetMedalSpriteName(achDM.trophyType);
			item.lockedSprite.spriteName = item.medalSprite.spriteName;

			item.lockedIconSprite.gameObject.SetActive(!completed);

            float progress = achievement != null ? achievement.progress : 0f;

			item.circularFilledSprite.fillAmount = progress;
            item.circularPercentageContainer.gameObject.SetActive(progress < 1f);
			item.percentageLabel.SetLocalizationParameters(new object[]{ progress * 100f });
			item.percentageLabel.gameObject.SetActive(progress < 1f);

			item.pointsLabel.SetLocalizationParameters(new object[]{ ClientDataModel.current.rankPointsByTrophyDM[achDM.trophyType].rankPoints });

			// All reward slots are hidden first, so slots from a previously shown achievement do
			// not linger when a row is reused.
			for (int k = 0; k < item.achievementRewardList.Length; ++k)
			{
				item.achievementRewardList[k].gameObject.SetActive(false);
			}

			if (completed)
				return;
			if (achDM.rewards == null || achDM.rewards.rewardItems == null || achDM.rewards.rewardItems.Length == 0)
				return;

			// Shows one slot per reward, capped by the slots available; three rewards with two
			// slots show the first two.
			for (int k = 0; k < achDM.rewards.rewardItems.Length && k < item.achievementRewardList.Length; ++k)
			{
				item.achievementRewardList[k].gameObject.SetActive(true);

				RewardItem rewardItem = achDM.rewards.rewardItems[k];
				item.achievementRewardList[k].Configure(rewardItem.rewardType, rewardItem.rewardId, rewardItem.rewardAmount);
			}
		}
	}
}
