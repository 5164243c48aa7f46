/*
 * Shows the hero just pulled from the gacha, then routes the player onward. Start waits until
 * online, takes the Model passed on from the animation scene or builds one from the first owned
 * hero, fills the hero and skill labels, and sets the pod art by quality and side. It loads the
 * hero prefab behind a loading popup, plays the scene animation, shows the upgrade effect and any
 * EP boost, and runs the achievement popup. It then starts CheckPostTutorial, which decides when
 * the continue and gacha-again buttons appear, and OnContinueClick sends the player back by the
 * Model's previous scene and popup mode.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GachaResultsController : SceneController
{
	public Texture			basicPodLightSideTexture;
	public Texture			premiumPodLightSideTexture;
	public Texture			basicPodDarkSideTexture;
	public Texture			premiumPodDarkSideTexture;

	public GameObject		basicPodParticle;
	public GameObject		premiumPodParticle;

	public UITexture		podTexture;

	public UILabel			heroNameLabel;
	public UILabel			heroLevelLabel;
	public UILabel			heroAttackTypeLabel;
	public UILabel			descriptionLabel;

	public UILabel			skillNameLabel;
	public UILabel			skillDescriptionLabel;

	public UIButton			continueButton;
	public GameObject		gachaAgainButton;

	public PrefabProxy		prefabProxy;

	public HeroUpgradeEffect newHeroEffect;

	public Animator			sceneAnimator;

	public GachaHeroSkillTiers gachaTiers;

	public GameObject	epBoostContainer;
	public UILabel[]	epBoostLabels;

	public GameObject	mainContainer;
	public HomeButtonController homeButton;

	//--------------------------------------------------------------------------
	GachaAnimationController.Model model = null;

	//--------------------------------------------------------------------------
	IEnumerator Start()
	{
		yield return StartCoroutine(InitializationManager.instance.WaitForOnline());

		mainContainer.SetActive(false);

		model = sceneModel as GachaAnimationController.Model;
		// When no model was passed in, the first hero in the profile's hero collection is shown as
		// if it came from the gacha screen; with no heroes at all, the scene pops straight away.
		if (model == null)
		{
			List<HeroInstance> heroList = new List<HeroInstance>(UserProfileManager.instance.userProfile.heroes.Values);
			if (heroList.Count > 0){
				model = new GachaAnimationController.Model(){
					heroInstanceId = heroList[0].id,
				};
			}else{
				SceneTransitionManager.PopScene();
				yield break;
			}
			model.previousScene = SceneRegistry.GachaScene;
		}

		// Both buttons and the EP boost stay hidden until the sequence below and CheckPostTutorial
		// turn them on.
		continueButton.gameObject.SetActive(false);
		gachaAgainButton.SetActive(false);
		epBoostContainer.SetActive(false);

		// Indexer lookup: the model's hero instance id must exist in the profile.
		HeroInstance hero 	 = UserProfileManager.instance.userProfile.heroes[model.heroInstanceId];
		heroNameLabel.text 	 = hero.heroDM.name;
		heroLevelLabel.SetLocalizationParameters(hero.level);
		heroAttackTypeLabel.text = Singleton<AppLocalization>.instance.Get(hero.heroDM.attackType.ToString());
		descriptionLabel.text 	 = hero.heroDM.attackDescription;

		skillNameLabel.text			 = hero.skillDM.name;
		skillDescriptionLabel.text	 = hero.skillDM.description;

		ForceSide currentSide = UserProfileManager.instance.userProfile.currentSide;
		HeroesLevelCapDM levelCap = ClientDataModel.current.heroesLevelCapDM.TryGetValue(hero.heroDM.id);
		Quality heroQuality = (levelCap != null ? levelCap.quality : Quality.Basic);
		// A quality other than Basic or Premium leaves podTexture as set in the scene.
		switch(heroQuality)
		{
			case Quality.Basic:
				if (currentSide == ForceSide.DARK_SIDE){ podTexture.mainTexture = basicPodDarkSideTexture; }
				else{ podTexture.mainTexture = basicPodLightSideTexture; }
				break;
			case Quality.Premium:
				if (currentSide == ForceSide.DARK_SIDE){ podTexture.mainTexture = premiumPodDarkSideTexture; }
				else{ podTexture.mainTexture = premiumPodLightSideTexture; }
				break;
		}

		basicPodParticle.SetActive(heroQuality == Quality.Basic);
		premiumPodParticle.SetActive(heroQuality == Quality.Premium);

		// Show a loading popup while the prefab for the hero animation is instantiated
		int loadingPopUp = LoadingPopupManager.ShowLoadingPopup(0, LoadingParams.Small);

		// instantiate animation prefab
		yield return StartCoroutine(prefabProxy.ChangeAssetCoroutine(hero.heroDM.metaGameAsset, hero.heroDM.metaGameBundleId));

		// Only the first clip on layer 0 is used; its length drives both the tier delay and the
		// wait further down.
		AnimationInfo[] animationClipState = this.sceneAnimator.GetCurrentAnimationClipState(0);

		AnimationClip clip	= null;

		if (animationClipState != null && animationClipState.Length > 0)
		{
			clip = animationClipState[0].clip;
		}

		// A null clip above counts as zero length; the tiers get the clip
		// length plus 0.5 s, or plus 1 s on skill level up, e.g. a 2 s clip gives 2.5 s or 3 s.
		float clipLength = (clip != null ? clip.length : 0f);
		float delaySeconds = (!model.skillLevelUp ? (clipLength + 0.5f) : (clipLength + 1f));

		this.gachaTiers.Configure(hero, true, delaySeconds);


		LoadingPopupManager.ClearLoadingPopup(loadingPopUp);

		this.sceneAnimator.enabled = true;

		// wait 1 frame to let the animation start
		yield return null;

		// wait until the animation gets to the end
		if (clip != null)
		{
			// Time.time is scaled game time, so a changed timeScale stretches or shortens this
			// wait; with no clip there is no wait at all.
			float clipEndTime = clip.length + Time.time;

			while(Time.time < clipEndTime)
			{
				yield return null;
			}
		}

		// An upgradeLevel above 1 is also what CheckPostTutorial treats as a repeated hero; the
		// effect text is skill level up when the model says so, otherwise level cap increased.
		if (hero.upgradeLevel > 1)
		{
			HeroUpgradeEffect.EffectType upgradeEffectType = (!model.skillLevelUp? HeroUpgradeEffect.EffectType.HeroLvlCapIncreased : HeroUpgradeEffect.EffectType.SkillLvUp);
			newHeroEffect.ShowEffect(upgradeEffectType);
		}

		// The container shows only for a positive boost, but every label still gets the value, 0
		// included.
		epBoostContainer.SetActive(model.epBoost > 0);

		foreach(UILabel l in epBoostLabels)
		{
			l.text = model.epBoost.ToString();
		}
		AchievementUtils.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
		// Awaited, so the achievement popups finish before the tutorial checks and buttons start.
		yield return StartCoroutine(AchievementUtils.instance.ShowPopUpCoroutine());

		StartCoroutine(CheckPostTutorial());
	}

	//--------------------------------------------------------------------------
	IEnumerator CheckPostTutorial()
	{
		// Both flags are read once on entry; the popup callbacks complete the steps later without
		// changing these locals.
		bool isFirstGachaCompleted 	= PostTutorialState.IsStepCompleted(PostTutorialState.Step.GetFirstGachaHero);
		bool isSecondGachaCompleted = PostTutorialState.IsStepCompleted(PostTutorialState.Step.GetSecondGachaHero);

		HeroInstance hero = UserProfileManager.instance.userProfile.heroes[model.heroInstanceId];

		bool isFirstRepeatedHero = false;

		// if this is the first time getting a repeated hero try to show the dt system
		if (!DynamicTutorialsState.instance.isStepCompleted("DT_DuplicateHero") && hero.upgradeLevel > 1)
		{
			isFirstRepeatedHero = true;
		}


		// show the post tutorial hero gacha popups
		if (model.previousScene == SceneRegistry.SideSelectionScene)
		{
			// Only the first incomplete step gets a popup per visit, first gacha before second; in
			// this branch only the continue button is shown and the coroutine ends.
			if (!isFirstGachaCompleted || !isSecondGachaCompleted)
			{
				yield return new WaitForSeconds(2.5f);

				string title = null;
				string msg	 = null;
				System.Action cb = null;

				if (!isFirstGachaCompleted)
				{
					title 	= Singleton<AppLocalization>.instance.Get("PostTutorial_FirstHeroGacha_Title");
					msg 	= string.Format(Singleton<AppLocalization>.instance.Get("PostTutorial_FirstHeroGacha_Msg"), hero.heroDM.name);
					// The step is marked complete only when the popup's OK callback runs.
					cb 		= () => { PostTutorialState.CompleteStep(PostTutorialState.Step.GetFirstGachaHero); };
				}
				else if (!isSecondGachaCompleted)
				{
					title 	= Singleton<AppLocalization>.instance.Get("PostTutorial_SecondHeroGacha_Title");
					msg 	= string.Format(Singleton<AppLocalization>.instance.Get("PostTutorial_SecondHeroGacha_Msg"), hero.heroDM.name);
					cb 		= () => { PostTutorialState.CompleteStep(PostTutorialState.Step.GetSecondGachaHero); };
				}

				PopupManager.ShowPopup(
					PopupDataModel.Ok(title, msg, cb, SceneRegistry.PopUpScene)
				);

				continueButton.gameObject.SetActive(true);
				yield break;
			}
		}

		// Both paths end with both buttons visible; a first duplicate hero only adds a 2.5 s wait
		// and the DT_DuplicateHero tutorial check before them.
		if (isFirstRepeatedHero)
		{
			yield return new WaitForSeconds(2.5f);

			// display the dynamic tutorial here
			DynamicTutorialsState.instance.CheckStepById("DT_DuplicateHero", null);

			continueButton.gameObject.SetActive(true);
			gachaAgainButton.SetActive(true);
		}
		else
		{
			continueButton.gameObject.SetActive(true);
			gachaAgainButton.SetActive(true);
		}
	}

	//--------------------------------------------------------------------------
	public void OnContinueClick()
	{
		if (model.isFirstGacha)
		{
			Reporting.TutorialStep("GachaCompleteDialogContinue", 47, string.Empty);
		}

		// Routes by model: side selection goes on to planet selection, EVENT pops to the event
		// promotion scene, and FROM_PREBATTLE returns to the event board, those two first clearing
		// the current side; any other mode pops to the gacha scene.
		if (model.previousScene == SceneRegistry.SideSelectionScene)
		{
			SceneTransitionManager.PushWithPromotions(  SceneRegistry.PlanetSelectionScene );

		}
		else if(model.popupMode == GachaPopUpController.ModeType.EVENT)
		{
			UserProfileManager.instance.userProfile.currentSide = ForceSide.NONE;
			SceneTransitionManager.PopToScene(SceneRegistry.EventChampionPromotion);
		}
		else if(model.popupMode == GachaPopUpController.ModeType.FROM_PREBATTLE)
		{
			UserProfileManager.instance.userProfile.currentSide = ForceSide.NONE;
			SWTDEventManager.instance.ReturnToBoard();
		}
		else
		{
			// Rebuilds the gacha screen's model: the new hero as owned, EQUIP type only for
			// FROM_EQUIP, the previously selected hero looked up by id (null when none), and the
			// deck passed through unchanged.
			HeroInstance heroInstance = UserProfileManager.instance.userProfile.heroes[model.heroInstanceId];
			GachaController.HeroOwned heroOwned = new GachaController.HeroOwned(){
				heroInstance 	= heroInstance,
				heroDM 			= heroInstance.heroDM,
			};
			GachaController.ModelType type = (model.popupMode == GachaPopUpController.ModeType.FROM_EQUIP ? GachaController.ModelType.EQUIP : GachaController.ModelType.GACHA);

			HeroInstance selected = !string.IsNullOrEmpty(model.selectedHeroId) ? UserProfileManager.instance.userProfile.heroes[ model.selectedHeroId ] : null;

			SceneTransitionManager.PopToScene( SceneRegistry.GachaScene,  new GachaController.Model(){
				heroOwned 	 = heroOwned,
				type 		 = type,
				selectedHero = selected,
				currentDeck	 = model.currentDeck,
			});
		}
	}

	/// <summary>
	/// Reopens the gacha popup in the same mode and with the same selected hero id; model must
	/// already be set by Start.
	/// </summary>
	public void OnGachaAgainClick()
	{
		PopupManager.ShowPopup(
			PopupDataModel.GachaPopUp(null, model.popupMode, model.selectedHeroId)
		);
	}

	//--------------------------------------------------------------------------
	public override void OnBackButton()
	{
		OnContinueClick();
	}

	public void OnHomeButton()
	{
		// The current side is cleared before going home, as on the event and pre-battle continue
		// routes.
		UserProfileManager.instance.userProfile.currentSide = ForceSide.NONE;
		homeButton.OnHomeButton();
	}
}
