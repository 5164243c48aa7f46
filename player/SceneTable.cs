using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The player's table of scenes: each scene name of SceneRegistry and the controller class on the
/// root of that scene (screens are SceneControllers; popups, loaded additively, are mostly
/// PopupControllers).
/// Loading a scene builds its root as the scene would hold it: an NGUI UIRoot (the UI hangs under
/// it, and UIRoot.Broadcast reaches it), for a popup its camera, and the controller, whose
/// serialized references get blank placeholders. No scene file is read.
/// </summary>
public static class SceneTable
{
	private static readonly Dictionary<SceneRegistry, Type> screens = new Dictionary<SceneRegistry, Type>
	{
		{ SceneRegistry.SplashScene, typeof(SplashSceneController) },
		{ SceneRegistry.DebugScene, typeof(DebugController) },
		{ SceneRegistry.SideSelectionScene, typeof(SideSelectonController) },
		{ SceneRegistry.PlanetSelectionScene, typeof(PlanetSelectionController) },
		{ SceneRegistry.StageSelectionScene, typeof(StageSelectionController) },
		{ SceneRegistry.PreBattleFirstScene, typeof(PreBattleFirstController) },
		// Also pushed by the arena board (with arenaDM); PreBattleArenaSecondController has no scene name of its own.
		{ SceneRegistry.PreBattleSecondScene, typeof(PreBattleSecondController) },
		{ SceneRegistry.PreBattleThirdScene, typeof(PreBattleThirdController) },
		{ SceneRegistry.PreBattleArenaBoardScene, typeof(PrebattleArenaBoardController) },
		{ SceneRegistry.PreBattleEventBoardScene, typeof(PreBattleEventBoardController) },
		// The event board pushes it with a PreBattleSecondController.Model holding the challenge.
		{ SceneRegistry.PreBattleEventCardScene, typeof(PreBattleSecondController) },
		{ SceneRegistry.BattleScene, typeof(MiniGameSceneController) },
		{ SceneRegistry.MiniGameScene, typeof(MiniGameSceneController) },
		{ SceneRegistry.SwtdGame, typeof(MiniGameSceneController) },
		{ SceneRegistry.PostBattleResultsScene, typeof(PostBattleResultsController) },
		// Pushed with a PostBattleController.Model: the experience bars of PostBattleController.
		{ SceneRegistry.PostBattleExperienceScene, typeof(PostBattleController) },
		{ SceneRegistry.PostBattleRewardsRouletteScene, typeof(RouletteController) },
		{ SceneRegistry.PostBattleLeaderboardScene, typeof(PostBattleLeaderboardController) },
		{ SceneRegistry.ArenaPostBattleHelpScene, typeof(ArenaPostBattleHelpController) },
		{ SceneRegistry.ArenaDailyLeaderboardScene, typeof(ArenaDailyLeaderboardController) },
		{ SceneRegistry.TowerUpgradeScene, typeof(TowerUpgradeController) },
		{ SceneRegistry.TowerDetailScene, typeof(TowerDetailController) },
		{ SceneRegistry.ChampionDetailsScene, typeof(ChampionDetailsController) },
		{ SceneRegistry.RelicInventoryScene, typeof(RelicInventoryController) },
		{ SceneRegistry.EnemyCollectionScene, typeof(EnemyCollectionController) },
		{ SceneRegistry.TrophyScene, typeof(TrophyController) },
		{ SceneRegistry.GachaScene, typeof(GachaController) },
		{ SceneRegistry.GachaAnimationScene, typeof(GachaAnimationController) },
		{ SceneRegistry.GachaResultsScene, typeof(GachaResultsController) },
		{ SceneRegistry.PromotionScene, typeof(PromotionSceneController) },
		{ SceneRegistry.TutorialBeginScene, typeof(TutorialBeginController) },
		{ SceneRegistry.TutorialEmptyTransitionScene, typeof(TutorialEmptyTransitionController) },
		// The event center's help button pushes EventCenter with an EventHowToPlayController.Model.
		{ SceneRegistry.EventCenter, typeof(EventHowToPlayController) },
		{ SceneRegistry.EventCenterScene, typeof(EventCenterController) },
		{ SceneRegistry.EventHowToPlay, typeof(EventHowToPlayController) },
		{ SceneRegistry.EventChampionPromotion, typeof(EventChampionPromotionController) },
		{ SceneRegistry.EventDailyLeaderboardScene, typeof(EventDailyLeaderboardController) },
		{ SceneRegistry.EventPreviousResult, typeof(EventPreviousResultController) },
		{ SceneRegistry.EventPreviousResultScene, typeof(EventPreviousResultController) },
		{ SceneRegistry.PreviousResultScene, typeof(EventPreviousResultController) },
		{ SceneRegistry.EventResultsScene, typeof(EventResultsController) },
		{ SceneRegistry.EventRewardScene, typeof(EventRewardSceneController) },
	};

	/// <summary>Popup scenes: their root also holds the popup's own camera (its depth places the popup).</summary>
	private static readonly Dictionary<SceneRegistry, Type> popups = new Dictionary<SceneRegistry, Type>
	{
		{ SceneRegistry.PopUpScene, typeof(PopUpSceneController) },
		{ SceneRegistry.PausePopUpScene, typeof(PopUpSceneController) },
		{ SceneRegistry.ThreeOptionsPopUpScene, typeof(ThreeOptionsPopUpController) },
		{ SceneRegistry.LoadingPopUpScene, typeof(LoadingPopupController) },
		{ SceneRegistry.LoginPopUpScene, typeof(LoginPopUpController) },
		{ SceneRegistry.SecondLoginPopUpScene, typeof(SecondLoginPopUpController) },
		{ SceneRegistry.SettingsPopUpScene, typeof(SettingsPopUpController) },
		{ SceneRegistry.ChangeNamePopUpScene, typeof(ChangeNamePopUpController) },
		{ SceneRegistry.UserProfilePopUpScene, typeof(UserProfilePopUpController) },
		{ SceneRegistry.InboxPopUpScene, typeof(InboxPopUpController) },
		{ SceneRegistry.ConnectWithFacebookPopUpScene, typeof(ConnectWithFacebookPopUpController) },
		{ SceneRegistry.AskAndSendLivesPopUpScene, typeof(AskAndSendLivesPopUpController) },
		{ SceneRegistry.EnergyPurchasePopUpScene, typeof(EnergyPurchaseController) },
		{ SceneRegistry.HardCurrencyPurchasePopUpScene, typeof(HardCurrencyPurchaseController) },
		{ SceneRegistry.SoftCurrencyPurchasePopUpScene, typeof(SoftCurrencyPurchaseController) },
		{ SceneRegistry.EventCurrencyPurchasePopUpScene, typeof(EventCurrencyPurchaseController) },
		{ SceneRegistry.FirstTimePurchasePopup, typeof(FirstTimePurchasePopupController) },
		{ SceneRegistry.GachaPopUpScene, typeof(GachaPopUpController) },
		{ SceneRegistry.GachaInfoPopUpScene, typeof(GachaInfoPopUpController) },
		{ SceneRegistry.GachaCurrencyOptionsPopUpScene, typeof(GachaCurrencyOptionsPopUpController) },
		{ SceneRegistry.FastLevelUpPopUpScene, typeof(FastLevelUpPopUpSceneController) },
		{ SceneRegistry.EpBoostPopUpScene, typeof(EpBoostPopUpController) },
		{ SceneRegistry.RelicSelectionPopUpScene, typeof(RelicSelectionPopUpController) },
		{ SceneRegistry.PreBattleShopPopUpScene, typeof(PreBattleShopPopUpController) },
		{ SceneRegistry.PreBattleSupportCardsPopupScene, typeof(PreBattleSupportCardsPopupController) },
		// A plain Ok popup (its picture and text are the scene's own): the plain popup controller.
		{ SceneRegistry.PlayWithBoostHelpPopUp, typeof(PopUpSceneController) },
		{ SceneRegistry.NewEnemyPopUpScene, typeof(NewEnemyPopupController) },
		{ SceneRegistry.WaveDialogPopUpScene, typeof(WaveDialogPopUpController) },
		{ SceneRegistry.MiniGameEndingPopUpScene, typeof(MiniGameEndingPopUpController) },
		{ SceneRegistry.MiniGameDifficultyUnlockedPopUpScene, typeof(MiniGameDifficultyUnlockedPopUpController) },
		// Its model is the same message-only model as the difficulty one (RankUnlockedModel).
		{ SceneRegistry.MiniGameRankUnlockedPopUpScene, typeof(MiniGameDifficultyUnlockedPopUpController) },
		{ SceneRegistry.PlanetAchievementPopUpScene, typeof(PlanetAchievementPopUpController) },
		{ SceneRegistry.AchievementPopUpScene, typeof(AchievementPopUpController) },
		{ SceneRegistry.TutorialDialogPopUpScene, typeof(TutorialDialogPopupController) },
		{ SceneRegistry.DynamicTutorialPopup, typeof(DynamicTutorialPopupController) },
		{ SceneRegistry.EventRewardPopupScene, typeof(EventRewardPopupController) },
		{ SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene, typeof(HowToPlayFirstTimeHelpPopUpController) },
	};

	/// <summary>
	/// The controller class on the root of the named scene, or null for a name with none
	/// (_NULL, Default, or a name that is not a scene).
	/// </summary>
	public static Type ControllerFor(string sceneName)
	{
		SceneRegistry scene;
		Type type;
		if (Enum.TryParse(sceneName, false, out scene) && (screens.TryGetValue(scene, out type) || popups.TryGetValue(scene, out type)))
		{
			return type;
		}
		return null;
	}

	/// <summary>
	/// Builds the named scene's root object: a UIRoot (and a popup's camera) with the scene's
	/// controller, its serialized references filled with placeholders. A name with no controller
	/// builds nothing (null).
	/// </summary>
	public static GameObject BuildScene(string sceneName)
	{
		Type type = ControllerFor(sceneName);
		if (type == null)
		{
			Debug.LogWarning("SceneTable: no controller for scene '" + sceneName + "', nothing loaded");
			return null;
		}
		Debug.Log("SceneTable: loading scene " + sceneName + " (" + type.Name + ")");
		GameObject root = new GameObject(sceneName);
		root.AddComponent<UIRoot>();
		if (popups.ContainsKey((SceneRegistry)Enum.Parse(typeof(SceneRegistry), sceneName)))
		{
			root.AddComponent<Camera>();
		}
		WireButtons(root, (MonoBehaviour)EngineHost.AddFilledComponent(root, type));
		return root;
	}

	/// <summary>
	/// Gives the scene the buttons its file would wire to the controller: for each public handler
	/// OnXxxButton / OnXxxClick (no parameters), the child xxxButton / xxxClick (the placeholder of a
	/// serialized field of that name, or a new object) gets a UIButton whose click calls it.
	/// </summary>
	private static void WireButtons(GameObject root, MonoBehaviour controller)
	{
		foreach (MethodInfo method in controller.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public))
		{
			string name = method.Name;
			if (method.GetParameters().Length > 0 || !name.StartsWith("On") || name == "OnClick"
				|| !(name.EndsWith("Button") || name.EndsWith("Click") || name.EndsWith("Clicked")))
			{
				continue;
			}
			string buttonName = char.ToLowerInvariant(name[2]) + name.Substring(3);
			Transform child = root.transform.Find(buttonName);
			GameObject button = child != null ? child.gameObject : new GameObject(buttonName);
			button.transform.parent = root.transform;
			UIButton uiButton = button.GetComponent<UIButton>() ?? button.AddComponent<UIButton>();
			uiButton.onClick.Add(new EventDelegate(controller, name));
		}
	}

	/// <summary>
	/// Makes this table the engine's scene factory.
	/// </summary>
	public static void Install()
	{
		EngineHost.sceneFactory = BuildScene;
	}
}
