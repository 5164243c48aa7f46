using System.Collections.Generic;
using UnityEngine;
using static SceneParts;

/// <summary>
/// What the battle's scene and the scenes after a battle hold besides the controller's own
/// references, added to a scene's root as it loads: the battle's HUD buttons and texts; the results
/// screen's panels (each an animator that shows its panel and settles in its idle state; the points
/// and credits panels count up when their trigger plays), its labels
/// (difficulty, points and their multipliers), its stars and rating stars, and the tap on the
/// screen that skips the counting; the experience screen's hero slots; the roulette's spin and its
/// continue button; the new enemy card's preview models; the leaderboard's list of friends.
/// </summary>
public static class BattleScenes
{
	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.BattleScene:
			case SceneRegistry.MiniGameScene:
			case SceneRegistry.SwtdGame:
				Battle(root);
				break;
			case SceneRegistry.PostBattleResultsScene:
				PostBattleResults(root, (PostBattleResultsController)controller);
				break;
			case SceneRegistry.PostBattleExperienceScene:
				PostBattleExperience((PostBattleController)controller);
				break;
			case SceneRegistry.NewEnemyPopUpScene:
				NewEnemyPopup((NewEnemyPopupController)controller);
				break;
			case SceneRegistry.PostBattleLeaderboardScene:
				PostBattleLeaderboard(root, (PostBattleLeaderboardController)controller);
				break;
			case SceneRegistry.PostBattleRewardsRouletteScene:
				// The roulette rests until its reward is set ("init"), then spins (two seconds) and holds on
				// the reward; the continue button it then shows goes on.
				RouletteController roulette = (RouletteController)controller;
				RuntimeAnimatorController spin = Panel();
				spin.layers[0].states.Add(new RuntimeAnimatorController.State { name = "RewardRoulette", condition = "init", length = 2f, hold = true });
				roulette.roulleteAnimator.runtimeAnimatorController = spin;
				Wire(roulette.continueButton.gameObject, roulette, "OnNextButton");
				break;
		}
	}

	/// <summary>
	/// The battle's UI: the pause button, the consumables folder whose tap opens and closes it, the
	/// text of the selected consumable's or hero's skill (in the container that shows it), the credits
	/// for a wave called early, and the texts of the wave preview (a line per enemy of the wave).
	/// </summary>
	private static void Battle(GameObject root)
	{
		UIManager ui = root.GetComponentInChildren<UIManager>(true);
		Wire(Child(ui.gameObject, "pauseButton"), ui, "OnPauseButton");
		ConsumablesUIManager consumables = ui.GetComponent<ConsumablesUIManager>();
		consumables.folderButton.onClick.Add(new EventDelegate(consumables, "OnClick"));
		ui.skillLabel.transform.parent = ui.skillLabelContainer.transform;
		ui.skillLabel.text = "{0}: {1}";
		WaveMarkerUI markers = ui.GetComponent<WaveMarkerUI>();
		// The credits of a wave called early and the wave preview show only when the markers show them.
		markers.extraCreditsLabel.transform.parent = markers.extraCreditsContainer.transform;
		markers.extraCreditsLabel.text = "+{0}";
		markers.extraCreditsContainer.SetActive(false);
		WavePreviewController preview = markers.wavePreview;
		preview.gameObject.SetActive(false);
		preview.enemiesLabel.text = "{0} x{1}";
		preview.incomingWaveLabel.text = "Incoming wave";
		preview.tapAgainToCallLabel.text = "Tap again to call it";
	}

	private static void PostBattleResults(GameObject root, PostBattleResultsController results)
	{
		foreach (Animator panel in new[] { results.titleAnimator, results.eventTitleAnimator, results.difficultyAnimator, results.ratingAnimator,
			results.nextButtonAnimator, results.eventNextButtonAnimator })
		{
			panel.runtimeAnimatorController = Panel();
		}
		results.softCurrencyTrigger = "SoftCurrency";
		results.pointsTrigger = "Points";
		results.eventPointsFrenzyTrigger = "Frenzy";
		results.eventPointsSpecialWaveTrigger = "SpecialWave";
		results.eventPointsBoostTrigger = "Boost";
		results.eventPointsEliteTrigger = "Elite";
		// The counting panels' clips call the counting as they play: the points (times the server's two
		// multipliers) and then the credits won, the passive items' credits, the event points' bonuses.
		results.pointsAnimator.runtimeAnimatorController = Panel(results.pointsTrigger);
		Events(results.pointsAnimator, results.pointsTrigger, "UpdatePoints", 1, "UpdatePoints", 0, "UpdateSoftCurrency", 0);
		results.softCurrencyAnimator.runtimeAnimatorController = Panel(results.softCurrencyTrigger);
		Events(results.softCurrencyAnimator, results.softCurrencyTrigger, "UpdateSoftCurrency", 1);
		results.eventPointsAnimator.runtimeAnimatorController = Panel(results.eventPointsFrenzyTrigger, results.eventPointsSpecialWaveTrigger,
			results.eventPointsBoostTrigger, results.eventPointsEliteTrigger);
		Events(results.eventPointsAnimator, results.eventPointsFrenzyTrigger, "UpdateEventPoints", 0);
		Events(results.eventPointsAnimator, results.eventPointsSpecialWaveTrigger, "UpdateEventPoints", 1);
		Events(results.eventPointsAnimator, results.eventPointsBoostTrigger, "UpdateEventPoints", 2);
		Events(results.eventPointsAnimator, results.eventPointsEliteTrigger, "UpdateEventPoints", 3);
		foreach (Animator counting in new[] { results.pointsAnimator, results.softCurrencyAnimator, results.eventPointsAnimator })
		{
			counting.gameObject.AddComponent<PostBattleResultsAnimationEvent>().controller = results;
			// In its idle state from the scene's load, so the trigger the results pull plays when the panel shows.
			counting.GetCurrentAnimatorStateInfo(0);
		}
		results.titleIdleState = Idle;
		results.eventTitleIdleState = Idle;
		results.softCurrencyIdleState = Idle;
		results.difficultyIdleState = Idle;
		results.pointsIdleState = Idle;
		results.eventPointsIdleState = Idle;
		results.ratingIdleState = Idle;
		results.nextButtonIdleState = Idle;

		// The panels' labels: the difficulty's name and number, points per source and their kill counts.
		results.difficultyLabels = Labels(results.difficultyAnimator.gameObject, "difficulty", "{0}", "{0}");
		results.duplicateDifficultyLabels = Labels(results.difficultyAnimator.gameObject, "duplicateDifficulty", "{0}", "{0}");
		results.pointsLabels = Labels(results.pointsAnimator.gameObject, "points", "Heroes {0}", "Towers {0}", "Boosters {0}");
		results.pointsMultLabels = Labels(results.pointsAnimator.gameObject, "kills", "x{0}", "x{0}", "x{0}");
		results.totalPointsLabel.text = "Total {0}";
		results.softCurrencyBonusLabel.text = "+{0}%";
		// The event points' boost, on the event points' panel.
		results.eventPointsBoostLabel.transform.parent = results.eventPointsAnimator.transform;
		results.eventPointsBoostLabel.text = "+{0}%";
		Stars(results.starsController);
		Stars(results.duplicateStars);

		// Five rating stars: a tap on one rates the mission with its number.
		List<UISprite> rateStars = new List<UISprite>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject star = Child(results.ratingAnimator.gameObject, "rateStar" + i);
			rateStars.Add(star.AddComponent<UISprite>());
			star.AddComponent<RateStarIndex>().starIndex = i;
			star.AddComponent<BoxCollider>();
			star.AddComponent<UIEventTrigger>().onClick.Add(new EventDelegate(results, "OnRatingButton"));
		}
		results.rateStars = rateStars.ToArray();

		// The screen takes taps: the first skips the counting.
		root.AddComponent<BoxCollider>();
		Wire(results.nextButtonAnimator.gameObject, results, "OnNextButton");
	}

	/// <summary>
	/// The experience screen: a slot per hero of the deck in the slots' container, each slot's parts in
	/// the containers that show them (the hero's name, level and portrait; the experience bar and its
	/// text; the bonus bar), their texts; the towers' slot shows the towers (its containers are the
	/// scene's); the bonus experience's text in its container.
	/// </summary>
	private static void PostBattleExperience(PostBattleController experience)
	{
		experience.characterSlots = new PostBattleSlotController[3];
		for (int i = 0; i < experience.characterSlots.Length; i++)
		{
			experience.characterSlots[i] = Add<PostBattleSlotController>(Child(experience.characterSlotsContainer, "heroSlot" + (i + 1)));
		}
		foreach (PostBattleSlotController slot in new List<PostBattleSlotController>(experience.characterSlots) { experience.towerSlot })
		{
			foreach (Component part in new Component[] { slot.nameLabel, slot.levelLabel, slot.characterPortrait })
			{
				part.transform.parent = slot.heroContainer.transform;
			}
			slot.xpBar.transform.parent = slot.xpBarContainer.transform;
			slot.xpLabel.transform.parent = slot.xpBarContainer.transform;
			slot.bonusXpBar.transform.parent = slot.bonusXpContainer.transform;
			slot.levelLabel.text = "Level {0}/{1}";
			slot.xpLabel.text = "{0}/{1} XP";
		}
		experience.towerSlot.emptyContainer.SetActive(false);
		experience.towerSlot.bonusXpContainer.SetActive(false);
		experience.towerSlot.nameLabel.text = "Towers";
		experience.bonusXpLabel.transform.parent = experience.bonusXpContainer.transform;
		experience.bonusXpLabel.text = "Bonus +{0} XP";
	}

	/// <summary>
	/// The new enemy's card previews the enemy's models: a model proxy under the previewer's character
	/// for each copy an enemy shows (the most any enemy of the data model shows).
	/// </summary>
	private static void NewEnemyPopup(NewEnemyPopupController card)
	{
		int models = 0;
		foreach (EnemyDM enemy in ClientDataModel.current.enemiesDM.Values)
		{
			models = System.Math.Max(models, enemy.enemyCollectionAmount);
		}
		CharacterPreviewer previewer = card.characterPreviewer;
		previewer.prefabProxyList = new List<PrefabProxy>();
		for (int i = 0; i < models; i++)
		{
			GameObject model = Child(previewer.characterTransform.gameObject, "model" + (i + 1));
			previewer.prefabProxyList.Add((PrefabProxy)EngineHost.AddFilledComponent(model, typeof(PrefabProxy)));
		}
	}

	/// <summary>
	/// The leaderboard after a battle: the friends' list is one that moves to a row (with the camera
	/// that takes its touches), a row per player from the scene's row prefab; the notice for no
	/// friends' scores is hidden until the code shows it.
	/// </summary>
	private static void PostBattleLeaderboard(GameObject root, PostBattleLeaderboardController leaderboard)
	{
		PreBattleFirstController.LeaderboardData properties = leaderboard.leaderboardProperties;
		GameObject table = properties.friendsLeaderboardTable.gameObject;
		UnityEngine.Object.DestroyImmediate(properties.friendsLeaderboardTable);
		AnimatedScrollableList friends = (AnimatedScrollableList)EngineHost.AddFilledComponent(table, typeof(AnimatedScrollableList));
		table.AddComponent<UICamera>();
		GameObject holder = Child(root, "prefabs");
		holder.SetActive(false);
		GameObject row = friends.listItemPrefab.gameObject;
		row.name = "FriendScoreRow";
		row.transform.parent = holder.transform;
		((UserListItemController)EngineHost.AddFilledComponent(row, typeof(UserListItemController))).userRankData.userNameLabel.text = "{0}";
		properties.friendsLeaderboardTable = friends;
		properties.noFriendsDataContainer.SetActive(false);
		leaderboard.leaderboardProperties = properties;
	}

	/// <summary>
	/// Gives the state of the animator's controller a clip whose events call the functions (with their
	/// int parameters) one after another, 0.3 s apart.
	/// </summary>
	private static void Events(Animator animator, string stateName, params object[] calls)
	{
		RuntimeAnimatorController.State state = animator.runtimeAnimatorController.layers[0].states.Find(s => s.name == stateName);
		for (int i = 0; i < calls.Length; i += 2)
		{
			state.events.Add(new RuntimeAnimatorController.Event { time = 0.3f * (i / 2 + 1), function = (string)calls[i], intParameter = (int)calls[i + 1] });
		}
		state.length = 0.3f * (calls.Length / 2 + 1);
	}

	/// <summary>Labels name1 … nameN under the panel, with their texts.</summary>
	private static UILabel[] Labels(GameObject panel, string name, params string[] texts)
	{
		UILabel[] labels = new UILabel[texts.Length];
		for (int i = 0; i < texts.Length; i++)
		{
			labels[i] = Child(panel, name + (i + 1)).AddComponent<UILabel>();
			labels[i].text = texts[i];
		}
		return labels;
	}

	/// <summary>Three stars, each lit or dark.</summary>
	private static void Stars(PreBattleFirstStarsController stars)
	{
		stars.OnSprites = new GameObject[3];
		stars.OffSprites = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			stars.OnSprites[i] = Child(stars.gameObject, "star" + (i + 1));
			stars.OffSprites[i] = Child(stars.gameObject, "noStar" + (i + 1));
		}
	}
}
