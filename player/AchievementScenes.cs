using UnityEngine;
using static SceneParts;

/// <summary>
/// What the achievement scenes' files hold besides the controller's own references, added to a
/// scene's root as it loads: the trophy room's filter buttons and rows of two trophies (prefabs
/// under the scene's inactive "prefabs" object), the completed achievement's popup with its
/// reward slots, the planet's achievement popup with its trophy row, the planet panel's progress
/// item per difficulty, and the achievement slots of a user's profile.
/// </summary>
public static class AchievementScenes
{
	/// <summary>The reward slots of a trophy and of the achievement popup.</summary>
	private const int RewardSlots = 2;

	/// <summary>The achievement slots of a user's profile.</summary>
	private const int ProfileSlots = 4;

	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.TrophyScene:
				Trophy(root, (TrophyController)controller);
				break;
			case SceneRegistry.AchievementPopUpScene:
				AchievementPopUp((AchievementPopUpController)controller);
				break;
			case SceneRegistry.PlanetAchievementPopUpScene:
				PlanetAchievementPopUpController planetPopup = (PlanetAchievementPopUpController)controller;
				TrophyRow(root, planetPopup.achievementItem);
				break;
			case SceneRegistry.PlanetSelectionScene:
				PlanetProgress((PlanetSelectionController)controller);
				break;
			case SceneRegistry.UserProfilePopUpScene:
				ProfileAchievements((UserProfilePopUpController)controller);
				break;
		}
	}

	/// <summary>
	/// The trophy room: the completed count, the filter strip's button (its label shows the
	/// category's counts) and the list's row of two trophies.
	/// </summary>
	private static void Trophy(GameObject root, TrophyController controller)
	{
		controller.amountLabel.text = "{0}/{1}";
		TrophyFilterButton filter = (TrophyFilterButton)Hold(root, controller.buttonTable.listItemPrefab.gameObject, "FilterButton", typeof(TrophyFilterButton));
		filter.buttonLabels = new[] { Child(filter.gameObject, "label").AddComponent<UILabel>() };
		TrophyListItem row = (TrophyListItem)Hold(root, controller.table.listItemPrefab.gameObject, "TrophyRow", typeof(TrophyListItem));
		TrophyRow(root, row);
	}

	/// <summary>
	/// A row of two trophies: each its medal (or locked medal), name, description, progress circle
	/// and percentage, rank points and reward slots; the reward icon prefab.
	/// </summary>
	private static void TrophyRow(GameObject root, TrophyListItem row)
	{
		Hold(root, row.rewardIconHandlerPrefab.gameObject, "RewardIcon", null);
		row.items = new TrophyListItem.ItemData[2];
		for (int i = 0; i < row.items.Length; i++)
		{
			GameObject item = Child(row.gameObject, "trophy" + (i + 1));
			GameObject circle = Child(item, "progressCircle");
			TrophyListItem.ItemData data = new TrophyListItem.ItemData
			{
				root = item,
				medalSprite = Child(item, "medalSprite").AddComponent<UISprite>(),
				lockedSprite = Child(item, "lockedSprite").AddComponent<UISprite>(),
				nameLabel = Child(item, "nameLabel").AddComponent<UILabel>(),
				descriptionLabel = Child(item, "descriptionLabel").AddComponent<UILabel>(),
				lockedIconSprite = Child(item, "lockedIconSprite").AddComponent<UISprite>(),
				percentageLabel = Child(item, "percentageLabel").AddComponent<UILabel>(),
				pointsLabel = Child(item, "pointsLabel").AddComponent<UILabel>(),
				circularPercentageContainer = circle,
				circularFilledSprite = Child(circle, "fill").AddComponent<UISprite>(),
				achievementRewardList = new AchievementRewardController[RewardSlots],
				rewardIconContainer = new Transform[RewardSlots],
			};
			data.percentageLabel.text = "{0:0}%";
			data.pointsLabel.text = "{0} pts";
			for (int k = 0; k < RewardSlots; k++)
			{
				GameObject slot = Child(item, "reward" + (k + 1));
				data.achievementRewardList[k] = RewardSlot(slot);
				data.rewardIconContainer[k] = Child(slot, "icon").transform;
			}
			row.items[i] = data;
		}
	}

	/// <summary>
	/// The completed achievement's popup: its reward slots (each in a container the popup shows
	/// when the slot is used), no enter or exit animation, and its time on screen.
	/// </summary>
	private static void AchievementPopUp(AchievementPopUpController popup)
	{
		popup.rewardContainers = new AchievementRewardController[RewardSlots];
		for (int k = 0; k < RewardSlots; k++)
		{
			AchievementRewardController slot = RewardSlot(Child(Child(popup.gameObject, "rewardContainer" + (k + 1)), "reward"));
			slot.rewardIconHandler = Add<RewardIconHandler>(Child(slot.gameObject, "icon"));
			popup.rewardContainers[k] = slot;
		}
		Hold(popup.gameObject, popup.rewardIconHandlerPrefab.gameObject, "RewardIcon", null);
		popup.onScreenTime = 3f;
	}

	/// <summary>
	/// The selected planet's progress: an item per difficulty (its index), showing the stars won
	/// out of all, which opens the planet's achievement for that difficulty when clicked.
	/// </summary>
	private static void PlanetProgress(PlanetSelectionController controller)
	{
		int difficulties = ClientDataModel.current.missionsControlVarsDM.maxDifficultyLevel;
		controller.planetProgressItems = new PlanetProgressItemController[difficulties];
		for (int i = 0; i < difficulties; i++)
		{
			PlanetProgressItemController item = Add<PlanetProgressItemController>(Child(controller.planetProgressContainer, "progress" + (i + 1)));
			item.index = i + 1;
			item.progressLabel.text = "{0}/{1}";
			controller.planetProgressItems[i] = item;
		}
	}

	/// <summary>
	/// The achievement slots of a user's profile: each shows its trophy kind's container, and a tap
	/// shows the achievement's name, description and rarity.
	/// </summary>
	private static void ProfileAchievements(UserProfilePopUpController controller)
	{
		controller.achievementSlots = new AchievementListItemController[ProfileSlots];
		for (int i = 0; i < ProfileSlots; i++)
		{
			GameObject slot = Child(controller.gameObject, "achievementSlot" + (i + 1));
			slot.AddComponent<BoxCollider>();
			AchievementListItemController item = Add<AchievementListItemController>(slot);
			item.typeContainers = new GameObject[System.Enum.GetValues(typeof(TrophyType)).Length];
			for (int t = 0; t < item.typeContainers.Length; t++)
			{
				item.typeContainers[t] = Child(slot, ((TrophyType)t).ToString().ToLowerInvariant());
			}
			slot.AddComponent<UIEventTrigger>().onClick.Add(new EventDelegate(controller, "ShowAchievement"));
			controller.achievementSlots[i] = item;
		}
		controller.achievementDescriptionLabel.text = "{0}: {1}";
		controller.achievementRarityLabel.text = "{0}% of players";
	}

	// ---- Building blocks ----

	/// <summary>A reward slot: the amount and the reward's icon (set by its owner).</summary>
	private static AchievementRewardController RewardSlot(GameObject slot)
	{
		AchievementRewardController reward = slot.AddComponent<AchievementRewardController>();
		reward.amountLabel = Child(slot, "amountLabel").AddComponent<UILabel>();
		return reward;
	}

	/// <summary>
	/// Makes a prefab reference's placeholder the prefab: named, kept under the scene's inactive
	/// prefab holder, with the script (when given) as the scene holds it.
	/// </summary>
	private static Component Hold(GameObject root, GameObject placeholder, string name, System.Type script)
	{
		GameObject holder = Child(root, "prefabs");
		holder.SetActive(false);
		placeholder.name = name;
		placeholder.transform.parent = holder.transform;
		return script != null ? EngineHost.AddFilledComponent(placeholder, script) : null;
	}
}
