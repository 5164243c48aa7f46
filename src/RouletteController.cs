/*
 * Shows the post-battle roulette result. Start waits until the game is online, then reads the
 * battle model passed by the scene transition. It picks one reward source, writes that reward's
 * text to rewardString and starts the animation by setting the animator's init flag. Update
 * watches the animator and, once the reward state has played through, shows the continue button
 * and writes the labels again. OnNextButton then picks the next scene from the tutorial state, the
 * event state and the battle result.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class RouletteController : SceneController {
	
	// the GUI button displayed after the animation
	public UIButton continueButton;
	
	// the sprite displayed if there's no tall reward
	public GameObject frenzyTexture;

	// this is the animation
    public Animator roulleteAnimator;
	public RewardIconHandler rewardIconHandler;
	public UILabel rewardLabel;
	public UILabel youEarnLabel;
	
	//Model to read data
	private PostBattleController.Model model;
	/// <summary>
	/// Text built by the configure methods; the label is set from it at configure time and again
	/// every frame once the reward animation has finished.
	/// </summary>
	private string rewardString;
    
    //Must wait for soft currency update and deal with NaN to get info. It so.. we need a Start Coroutine
    private IEnumerator Start()
    {
		continueButton.gameObject.SetActive(false);

		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());
        youEarnLabel.text = Singleton<AppLocalization>.instance.Get("UI_RoulleteYouEarn");
		model = SceneTransitionManager.CurrentSceneDM as PostBattleController.Model;

		bool inInFrenzyDebug = false;
		// If the scene transition passed no model, a new one is built here, and the branch that
		// sets rouletteReward fills it with a generated reward.
		if( model == null )
		{
			model = new PostBattleController.Model();
			int rand = UnityEngine.Random.Range(0, 1);
			if( rand == 0 )
			{
				model.rouletteReward = RewardUtils.CreateRandomReward();
			}
			else
			{
				inInFrenzyDebug = true;
				ConfigureFrenzy();
			}
		} 

		if( inInFrenzyDebug )
		{
			yield break;
		}
		
		// Sources are tried in this order: a reward item with an id, then a reward set id, then
		// the user's frenzy state. If none applies, only an error is logged and init is never set
		// here.
		RewardItem rewardItem = model.rouletteReward;
		if ( rewardItem != null && !string.IsNullOrEmpty(rewardItem.rewardId) )
		{
			StartCoroutine(ConfigureReward(rewardItem));
			yield break;
		}
		
		if (!string.IsNullOrEmpty(model.rouletteRewardSetId))
		{
			ConfigureRewardSet();
			yield break;
		}
		
		if (Singleton<UserProfileManager>.instance.userProfile.IsInFrenzy)
		{
			ConfigureFrenzy();
			yield break;
		}

		Log.Error("NO ROULETTE REWARD");
    }
	
	private IEnumerator ConfigureReward(RewardItem rewardItem)
	{
		// Waits for the icon to be set before it builds the text, so the label and the init flag
		// change only once the icon is ready.
		yield return StartCoroutine(rewardIconHandler.SetIcon(rewardItem.rewardType, rewardItem.rewardId));

		ClientDataModel dm = ClientDataModel.current;

		switch (rewardItem.rewardType)
		{
		case RewardType.CURRENCY:
			
			SWTDEventDM currentEvent = Singleton<SWTDEventManager>.instance.currentEvent;
			// Ids are compared as strings in this order: soft currency, then the active event's
			// free currency (only when an event exists), then EPBoost. Any other id is looked up
			// in currenciesDM, and its name builds the localization key.
			if(rewardItem.rewardId == KnownCurrency.softCurrency.ToString())
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardCurrency_SoftCurrency"), rewardItem.rewardAmount);
			}
			else if( currentEvent != null && rewardItem.rewardId == currentEvent.free_CurrencyId )
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardCurrency_EventCurrency"), rewardItem.rewardAmount);
			}
			else if( rewardItem.rewardId == KnownCurrency.EPBoost.ToString() )
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardCurrency_EPBoost"), rewardItem.rewardAmount);
			}
			else
			{	
				CurrencyDM currencyDM = null;
				if(dm.currenciesDM.TryGetValue(rewardItem.rewardId, out currencyDM))
				{
					rewardString = string.Format(Singleton<AppLocalization>.instance.Get("Roulette_" + currencyDM.name), rewardItem.rewardAmount);
				}
				else
				{
					Log.Error("Currency unknown, id {0}", rewardItem.rewardId);
				}
			}
			
			break;
		case RewardType.RELICS:
			
			RelicDM relic;
			if (dm.relicsDM.TryGetValue(rewardItem.rewardId, out relic))
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardRelic"), rewardItem.rewardAmount, relic.name);
			}
			else
			{
				Log.Error("Can't get Relic rewardItem.rewardId:"+rewardItem.rewardId);
			}
			
			break;
		case RewardType.ASC_POUCH:
			
			AscPackDM ascPack;
			if (dm.ascPacksDM.TryGetValue(rewardItem.rewardId, out ascPack))
			{
				// The amount shown is the pouch count times the pack's amount; for example, 3
				// pouches of a 10-unit pack read as 30 hard currency.
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardCurrency_HardCurrency"), rewardItem.rewardAmount * ascPack.amount, Singleton<AppLocalization>.instance.localizedHardCurrency);
			}
			else
			{
				Log.Error("Can't get ASC_POUCH rewardItem.rewardId:"+rewardItem.rewardId);
			}
			
			StartCoroutine(Singleton<IAPManager>.instance.UpdateHardCurrency());
			
			break;
			
		case RewardType.HERO:
		case RewardType.FULLY_EVOLVED_HERO:
			
			HeroDM heroDM;
			if (dm.heroesDM.TryGetValue(rewardItem.rewardId, out heroDM))
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("Roulette_"+rewardItem.rewardId), rewardItem.rewardAmount);
			}
			else
			{
				Log.Error("Hero not found {0}", rewardItem.rewardId);
			}
			
			break;
		case RewardType.CONSUMABLE:
			
			ConsumableDM consumableDM;
			if (dm.consumablesDM.TryGetValue(rewardItem.rewardId, out consumableDM))
			{
				rewardString = string.Format(Singleton<AppLocalization>.instance.Get("Roulette_"+rewardItem.rewardId), rewardItem.rewardAmount);
			}
			else
			{
				Log.Error("Consumable not found {0}", rewardItem.rewardId);
			}
			
			break;
		}

		// If no case matched or a lookup failed, rewardString keeps its earlier value (null before
		// any reward was configured) and is still written to the label.
		rewardLabel.text = rewardString;
        roulleteAnimator.SetBool("init", true);
	}
	
	private void ConfigureRewardSet()
	{
		// Only the first item of the set is shown. A missing or empty set logs an error and
		// returns before the animator is started.
		RewardSetDM itemSet = Singleton<SWTDEventManager>.instance.managerController.GetRouletteRewardSet(model.rouletteRewardSetId);
		if (itemSet == null || itemSet.rewardItems.Length == 0)
		{
			Log.Error("Reward set not found for id: " + model.rouletteRewardSetId);
			return;
		}
		
		//Probably unnecesary since we should have same set IDs at this point.
		StartCoroutine(ConfigureReward(itemSet.rewardItems[0]));
	}
	
	private void ConfigureFrenzy()
	{
		//Show frenzy texture
        frenzyTexture.SetActive(true);
		
		rewardString = Singleton<AppLocalization>.instance.Get("UI_Roulette_RewardCurrency_Frenzy");

		//Do reward animation!
		roulleteAnimator.SetBool("init", true);
	}

	private void Update()
	{
		AnimatorStateInfo currentState = roulleteAnimator.GetCurrentAnimatorStateInfo(0);
		// Polled every frame on layer 0. normalizedTime reaches 1.0 once the reward state has
		// played through, and after that the button is enabled and both labels are rewritten every
		// frame.
		if (currentState.IsName("RewardRoulette"))
		{
			if(roulleteAnimator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 1.0f)
			{
				continueButton.gameObject.SetActive(true);
				
				//Fix possible previous reward
				rewardLabel.text = rewardString;
				youEarnLabel.text = Singleton<AppLocalization>.instance.Get("UI_RoulleteYouEarn");
			}
		}
	}
	
	public override void OnBackButton()
	{
		// The back button goes through the same routing as the continue button.
		OnNextButton();
	}
	
    // invoked by the continue button
    public void OnNextButton()
    {
		// Routing order: an unfinished tutorial comes first, then event battles by active event
		// type; otherwise the model goes to the experience scene.
		if( !TutorialState.IsDone)
		{
			StartCoroutine(OnTutorialContinueCoroutine());
		}
        else if (model.isPlayingEvent)
		{
			if (Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.CHALLENGE))
			{
				// return to the board of the challenge event
				Singleton<SWTDEventManager>.instance.ReturnToBoard();
			}
			else if (Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.ARENA))
			{
				// In an arena event the experience scene is used when arena event XP is enabled.
				// Otherwise a loss opens the help scene and any other result returns to the board.
				if (ClientDataModel.current.IsFeatureEnabled(FeatureType.ARENA_EVENT_XP))
				{
					SceneTransitionManager.PushToScene(SceneRegistry.PostBattleExperienceScene, model);
				}
				else if (model.missionResult == MissionResult.LOSE)
				{
					SceneTransitionManager.PushToScene(SceneRegistry.ArenaPostBattleHelpScene);
				}
				else
				{
					Singleton<SWTDEventManager>.instance.ReturnToBoard();
				}
			}
			else {
				// return to the Planets selection
				SceneTransitionManager.PopToScene(SceneRegistry.PlanetSelectionScene);
			}
		}
		else {
			SceneTransitionManager.PushToScene(SceneRegistry.PostBattleExperienceScene, (SceneModel)model);
		}
    }

	private IEnumerator OnTutorialContinueCoroutine()
	{
		// At the name creation step, the begin scene is pushed and the click is reported. At any
		// other step a loading popup fades in first, and the tutorial advances only after the
		// transition scene has been pushed.
		if(TutorialState.currentStep == TutorialState.Step.NameCreation)
		{
			SceneTransitionManager.PushToScene(SceneRegistry.TutorialBeginScene);
			Reporting.TutorialStep("TutorialMission2CompleteClick", 45, string.Empty);
		}
		else
		{
			yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot, null, LoadingParams.Full | LoadingParams.BgmMusic));
			SceneTransitionManager.PushToScene(SceneRegistry.TutorialEmptyTransitionScene);
			TutorialState.Advance();
		}
	}
}
