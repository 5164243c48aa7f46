using UnityEngine;

/// <summary>
/// What the tutorial's scenes hold besides their controller: the first battle (BattleScene) holds
/// mission A's controller, the second (MiniGameScene) mission B's, each with its step elements (a
/// dialog or a call of the mission's handler when its step comes, objects hidden until their
/// step); the first battle's skip button asks to skip the tutorial, until the mission is won; the
/// tutorial's begin scene calls its controller on the name-creation and done steps; the dynamic
/// tutorial's next button has its collider; the first-time help counts its pages.
/// </summary>
public static class TutorialScenes
{
	/// <summary>Adds what the scene's file holds; scenes of other areas get nothing.</summary>
	public static void AddContents(SceneRegistry scene, GameObject root, MonoBehaviour controller)
	{
		switch (scene)
		{
			case SceneRegistry.BattleScene:
				MissionA(root);
				break;
			case SceneRegistry.MiniGameScene:
				MissionB(root);
				break;
			case SceneRegistry.DynamicTutorialPopup:
				// Its next button takes touches through its collider (off while a page loads).
				((DynamicTutorialPopupController)controller).rightButton.AddComponent<BoxCollider>();
				break;
			case SceneRegistry.EventHowToPlayFirstTimeHelpPopUpScene:
				// The page counter: the page shown of the pages.
				((HowToPlayFirstTimeHelpPopUpController)controller).pageCountLabel.text = "{0}/{1}";
				break;
			case SceneRegistry.TutorialBeginScene:
				Delegate(root, TutorialState.Step.NameCreation, controller, "OnNameCreation");
				Delegate(root, TutorialState.Step.TutorialDone, controller, "OnTutorialDone");
				break;
		}
	}

	/// <summary>
	/// Mission A: a dialog on each step the player acts on (building, calling the wave, selling, the
	/// support card), the mission's handlers on their steps; the support cards' folder shows on
	/// the support card's step.
	/// </summary>
	private static void MissionA(GameObject root)
	{
		GameObject tutorial = Child(root, "TutorialMissionA");
		TutorialMissionAController mission = tutorial.AddComponent<TutorialMissionAController>();
		Delegate(tutorial, TutorialState.Step.WelcomeDialog, mission, "OnWelcomeDialog");
		Dialog(tutorial, TutorialState.Step.MissionA_TapTowerSlot1, mission, "OnTapTowerSlot1");
		Dialog(tutorial, TutorialState.Step.MissionA_BuildRangedTower1);
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmBuildRangedTower1);
		Dialog(tutorial, TutorialState.Step.MissionA_TapTowerSlot2, mission, "OnTapTowerSlot2");
		Dialog(tutorial, TutorialState.Step.MissionA_BuildRangedTower2);
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmBuildRangedTower2);
		Dialog(tutorial, TutorialState.Step.MissionA_TapFirstWave);
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmTapFirstWave);
		Dialog(tutorial, TutorialState.Step.MissionA_SelectRangeTower1, mission, "OnSelectRangeTower1");
		Dialog(tutorial, TutorialState.Step.MissionA_SellRangeTower);
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmSellRangeTower);
		Dialog(tutorial, TutorialState.Step.MissionA_TapTowerSlot3, mission, "OnTapTowerSlot3");
		Dialog(tutorial, TutorialState.Step.MissionA_BuildMeleeTower);
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmBuildMeleeTower);
		Delegate(tutorial, TutorialState.Step.MissionA_StartSecondWave, mission, "OnStartSecondWave");
		Delegate(tutorial, TutorialState.Step.MissionA_SecondWaveFinishedSpawning, mission, "OnSecondWaveFinishedSpawning");
		Dialog(tutorial, TutorialState.Step.MissionA_UseSupportCard, mission, "OnUseSupportCard");
		Dialog(tutorial, TutorialState.Step.MissionA_ConfirmUseSupportCard);
		Delegate(tutorial, TutorialState.Step.MissionA_WaitForEnemiesToDie, mission, "OnWaitForEnemiesToDie");
		Delegate(tutorial, TutorialState.Step.MissionA_MissionComplete, mission, "OnMissionComplete");

		UIManager ui = root.GetComponentInChildren<UIManager>(true);
		Hide(root.transform.Find("UI/ConsumablesFolder").gameObject, TutorialState.Step.MissionA_UseSupportCard);
		UIButton skip = ui.tutorialSkipButton.AddComponent<UIButton>();
		skip.onClick.Add(new EventDelegate(mission, "OnSkipTutorialButton"));
		// Once the mission is won and the battle goes on to its results, the skip button does nothing.
		ui.tutorialSkipButton.AddComponent<TutorialButtonBypassController>().tutorialStep = TutorialState.Step.MissionA_TransitionOut.ToString();
	}

	/// <summary>
	/// Mission B: the handlers of its steps, with a dialog on each step the player acts on (the
	/// defenses, the wave, the hero and its skill); the button that selects every hero shows once
	/// all the heroes have come.
	/// </summary>
	private static void MissionB(GameObject root)
	{
		GameObject tutorial = Child(root, "TutorialMissionB");
		TutorialMissionBController mission = tutorial.AddComponent<TutorialMissionBController>();
		mission.escapePodReference = Child(tutorial, "EscapePod");
		mission.escapePodReference.SetActive(false);
		Delegate(tutorial, TutorialState.Step.MissionB_Begin, mission, "OnBegin");
		Dialog(tutorial, TutorialState.Step.MissionB_PrepareDefenses, mission, "OnPrepareDefenses");
		Dialog(tutorial, TutorialState.Step.MissionB_TapFirstWave, mission, "OnTapFirstWave");
		Dialog(tutorial, TutorialState.Step.MissionB_ConfirmTapFirstWave);
		Delegate(tutorial, TutorialState.Step.MissionB_SpawnHero, mission, "OnSpawnHero");
		Dialog(tutorial, TutorialState.Step.MissionB_SelectHero, mission, "OnSelectHero");
		Dialog(tutorial, TutorialState.Step.MissionB_MoveHero, mission, "OnMoveHero");
		Delegate(tutorial, TutorialState.Step.MissionB_SecondWave, mission, "OnSecondWave");
		Dialog(tutorial, TutorialState.Step.MissionB_PointSkillBar);
		Dialog(tutorial, TutorialState.Step.MissionB_ActivateSkill, mission, "OnActivateSkill");
		Delegate(tutorial, TutorialState.Step.MissionB_SecondWaveFinish, mission, "OnSecondWaveFinish");
		Dialog(tutorial, TutorialState.Step.MissionB_SpawnMoreHeroes, mission, "OnSpawnMoreHeroes");

		Hide(root.transform.Find("UI/SelectAllHeroesButton").gameObject, TutorialState.Step.MissionB_SpawnMoreHeroes);
	}

	/// <summary>A step element that calls the script's handler when its step comes.</summary>
	private static void Delegate(GameObject parent, TutorialState.Step step, MonoBehaviour target, string handler)
	{
		TutorialDelegateController element = Child(parent, step.ToString()).AddComponent<TutorialDelegateController>();
		element.tutorialStep = step.ToString();
		element.onStep.Add(new EventDelegate(target, handler));
	}

	/// <summary>
	/// A step element that opens the tutorial's dialog (its text is the step's message) when its step
	/// comes, and calls the script's handler, if any.
	/// </summary>
	private static void Dialog(GameObject parent, TutorialState.Step step, MonoBehaviour target = null, string handler = null)
	{
		TutorialShowDialogController element = Child(parent, step.ToString()).AddComponent<TutorialShowDialogController>();
		element.tutorialStep = step.ToString();
		element.messageId = step + "_Message";
		if (target != null)
		{
			element.onStep.Add(new EventDelegate(target, handler));
		}
	}

	/// <summary>Hides the object until the step comes.</summary>
	private static void Hide(GameObject go, TutorialState.Step step)
	{
		go.AddComponent<TutorialHideObjectController>().tutorialStep = step.ToString();
	}

	private static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.layer = parent.layer;
		child.transform.parent = parent.transform;
		return child;
	}
}
