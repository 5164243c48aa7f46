using UnityEngine;

/// <summary>
/// What the minigame's scenes hold besides the controller's own references, added to a scene's root
/// as it loads: the minigame scene's debug mission (what it plays when a developer opens it with no
/// mission handed over, as the editor does), and the banners that tell of a difficulty or a rank
/// unlocked after a battle (their title, the message the popup fills in, and an animator that shows
/// the banner, holds it for its time on screen and hides it).
/// </summary>
public static class MiniGameScenes
{
	/// <summary>The mission the minigame scene's file names for a developer's run.</summary>
	public const string DebugMissionId = "C01W01M01";

	/// <summary>How long an unlock banner stays up between showing and hiding (seconds).</summary>
	public const float BannerTime = 2f;

	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.MiniGameScene:
				MiniGameSceneController minigame = (MiniGameSceneController)controller;
				minigame.debugLevelId = DebugMissionId;
				minigame.debugMissionLevel = 1;
				minigame.debugTowerLevel = 1;
				break;
			case SceneRegistry.MiniGameDifficultyUnlockedPopUpScene:
				Banner((BaseAchievementPopUpController)controller, "New difficulty unlocked!");
				break;
			case SceneRegistry.MiniGameRankUnlockedPopUpScene:
				Banner((BaseAchievementPopUpController)controller, "New rank!");
				break;
		}
	}

	/// <summary>
	/// The banner's title and its animator: it rests hidden ("idle"), the "Show" trigger brings it in
	/// and holds it shown, the "Hide" trigger takes it out.
	/// </summary>
	private static void Banner(BaseAchievementPopUpController banner, string title)
	{
		banner.title.text = title;
		RuntimeAnimatorController animator = new RuntimeAnimatorController();
		RuntimeAnimatorController.Layer layer = new RuntimeAnimatorController.Layer { name = "Base Layer" };
		layer.states.Add(new RuntimeAnimatorController.State { name = "idle", loop = true });
		layer.states.Add(new RuntimeAnimatorController.State { name = "shown", condition = "Show", length = 0.5f, hold = true });
		layer.states.Add(new RuntimeAnimatorController.State { name = "hidden", condition = "Hide", length = 0.5f, hold = true });
		animator.layers.Add(layer);
		banner.animator.runtimeAnimatorController = animator;
		banner.animatorTriggers = new[] { "Show", "Hide" };
		banner.animatorIdleStates = new[] { "idle", "shown" };
		banner.onScreenTime = BannerTime;
	}
}
