/*
 * Prepares the arena board shown before a battle. Start waits for online, then leaves the event
 * unless an arena event is active. Otherwise it refreshes the user data, fills the score, bracket
 * and booster labels, and loads the map preview of the arena for the player's side. Profile
 * updates, subscribed in Start and removed in OnDestroy, refresh the score and animate the booster
 * count. The chosen booster amount comes back from the booster popup and goes with the arena to
 * the next scene, once enough tickets are confirmed.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

public class PrebattleArenaBoardController : SceneController {

	public UILabel tierLabel;
	public GameObject detailContainer;
	public UILabel missionLabel;

	public UILabel descriptionLabel;
	public UILabel scoreLabel;

	public PrefabProxy mapProxy;

	public GameObject epBoosterButton;
	public GameObject epBoosterReadyButton;
	public UILabel epBoosterButtonLabel;
	public UILabel epBoosterReadyButtonLabel;

	public UILabel ticketButtonLabel;

	/// <summary>
	/// Duration, in seconds, of the booster count tally.
	/// </summary>
	public float epBoosterChangeAnimationTime = 1.0f;

	ArenaDM arenaDM;

	UserProfile profile 
	{
		get 
		{
			return Singleton<UserProfileManager>.instance.userProfile;
		}
	}

	/// <summary>
	/// The booster amount chosen in the popup, starting at 0; it is passed on to the next scene.
	/// </summary>
	int epBoostUsed = 0;

	public override void Awake() 
	{
		// The details stay hidden until an arena for the player's side is found.
		detailContainer.SetActive(false);

		// Call the parent Awake
		base.Awake();
	}

	IEnumerator Start()
	{
		// -1 makes profile updates set the booster label directly, without animating, until Start
		// has read the real amount.
		_currentEpBoostAmount = -1;

		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

		// Arena must be active to enter this screen
		SWTDEventDM activeEvent = Singleton<SWTDEventManager>.instance.currentEvent;
		// Leaves through ReturnFromEvent unless the arena event is active and in state ACTIVE.
		if (Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.ARENA) && (activeEvent.state == SWTDEventState.ACTIVE))
		{
			// First, refresh user data
			yield return StartCoroutine(Singleton<SWTDEventManager>.instance.RefreshCurrentEventUserDataCoroutine());
			
			// Subscribed only after the refresh; removed in OnDestroy.
			Singleton<UserProfileManager>.instance.Updated += UpdateUserValuesOnUI;

			//Update score value
			UpdateScoreLabel();
				
			ArenaEventBasicData maxDailyPointsData = profile.arenaEventUserData;
			if(maxDailyPointsData != null)
			{
				tierLabel.SetLocalizationParameters(new object[]{Singleton<AppLocalization>.instance.Get("Bracket_"+maxDailyPointsData.currentBracket)});
			}

			_currentEpBoostAmount = profile.epBoostAmount;
			epBoosterButtonLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("PreBattle_ArenaBoard_EPBooster_Amount"), _currentEpBoostAmount);

			// Look for the zone
			if (ClientDataModel.current.arenasDM != null && ClientDataModel.current.arenasDM.Count > 0)
			{
				// Takes the first arena whose forceSide matches the current side.
				arenaDM = ClientDataModel.current.arenasDM.Values.Where(item => item.forceSide == profile.currentSide).FirstOrDefault();
				
				detailContainer.SetActive(arenaDM != null);
				mapProxy.gameObject.SetActive(arenaDM != null);
				
				if (arenaDM != null)
				{
					missionLabel.text = arenaDM.name;
					descriptionLabel.text = arenaDM.description;
					ticketButtonLabel.SetLocalizationParameters(new object[]{ClientDataModel.current.arenaControlVarsDM.arenaTicketCost.ToString()});
					
					// Load asset
					StartCoroutine(mapProxy.ChangeAssetCoroutine(arenaDM.previewAssetName, arenaDM.previewBundleId, -1, true));
				}
				else
				{
					// Every failure path leaves the event and stops here, so the day-end check
					// below never starts.
					Singleton<SWTDEventManager>.instance.ReturnFromEvent();
					yield break;
				}
			}
			else
			{
				Singleton<SWTDEventManager>.instance.ReturnFromEvent();
				yield break;
			}
		}
		else
		{
			Singleton<SWTDEventManager>.instance.ReturnFromEvent();
			yield break;
		}

		// Check if the day has ended
		StartCoroutine(Singleton<SWTDEventManager>.instance.CheckDayEndCoroutine());
	}
	
	void UpdateUserValuesOnUI(UserProfile newUserProfile)
	{
		UpdateEpBoosterValue(newUserProfile.epBoostAmount);
		UpdateScoreLabel();
	}

	void UpdateScoreLabel()
	{
		ArenaEventBasicData arenaEventUserData = Singleton<UserProfileManager>.instance.userProfile.arenaEventUserData;
		if(arenaEventUserData == null)
		{
			Log.Warning("Arena data is null, what ?");
			scoreLabel.text = 0.ToString();
		}
		else
		{
				scoreLabel.text = arenaEventUserData.maxDailyEventPoints.ToString();
		}
	}

	int _currentEpBoostAmount;

	void UpdateEpBoosterValue(int amount)
	{
		// Resets the text to the localized template so that the parameters below fill it.
		epBoosterButtonLabel.text = Singleton<AppLocalization>.instance.Get("PreBattle_ArenaBoard_EPBooster_Amount");
		// Animates only when the previous amount is known and has changed; going from 5 to 3
		// tallies over epBoosterChangeAnimationTime.
		if(_currentEpBoostAmount < 0 || _currentEpBoostAmount == amount)
		{	
			epBoosterButtonLabel.SetLocalizationParameters(new object[]{amount});
		}
		else if(_currentEpBoostAmount != amount)
		{
			StartCoroutine(TallyLocalizedLabelCoroutine(epBoosterButtonLabel, _currentEpBoostAmount, amount, epBoosterChangeAnimationTime));
		}

		_currentEpBoostAmount = amount;
	}
	
	/// <summary>
	/// Lerps by the elapsed fraction: from 0 to 10 over 1 s shows 5 at t = 0.5. A negative target
	/// aborts and leaves the label unchanged unless acceptNegatives is set.
	/// </summary>
	public IEnumerator TallyLocalizedLabelCoroutine (UILabel label, int from, int to, float limitTime, bool acceptNegatives = false)
	{
		if(!acceptNegatives && to < 0)
		{
			Log.Warning ("AnimateLocalizedLabelCoroutine: Negative value!!!!!");
			yield break;
		}

		for (float t = 0; t < limitTime; t += Time.deltaTime) 
		{
			var tallyCounter = (int)Mathf.Lerp (from, to, t / limitTime);
			
			label.SetLocalizationParameters (new object[]{tallyCounter});
			
			yield return null;
		}
		// The loop can end before reaching the target, so the exact final value is set here.
		label.SetLocalizationParameters (new object[]{to});
	} 

	
	// CALLBACKS ///////////////////////////////////////////////////////////////////////////
	
	public void OnEPBoostTap() 
	{
		// With no boosters, a yes/no popup offers the gacha popup instead.
		if (Singleton<UserProfileManager>.instance.userProfile.epBoostAmount <= 0) {
			// Action to run if the user accepts
			System.Action onAccepted = delegate() {

				PopupManager.ShowPopup(PopupDataModel.GachaPopUp(null, GachaPopUpController.ModeType.FROM_PREBATTLE, null, null));
			};
			
			// Nothing to do if the user cancels
			System.Action onCanceled = null;
			
			// Show a popup
			PopupManager.ShowPopup(
				PopupDataModel.NoYes(
					Singleton<AppLocalization>.instance.Get("UI_GetEPBoosters_Title"),
					Singleton<AppLocalization>.instance.Get("UI_GetEPBoosters_Message"),
					onAccepted,
					onCanceled,
					SceneRegistry.PopUpScene
					)
				);
		}
		else {
			EpBoostPopUpController.ModelParams modelParams = new EpBoostPopUpController.ModelParams ();
			// The popup opens at the earlier selection, and this same object is read back in the
			// callback below.
			modelParams.epBoostUsed = epBoostUsed;
			
			PopupManager.ShowPopup(PopupDataModel.EpBoostPopUp(
				Singleton<AppLocalization>.instance.Get("EpBoosterPopup_Title"),
				Singleton<AppLocalization>.instance.Get("EpBoosterPopup_Message"),
				modelParams,
				() => {
					epBoostUsed = modelParams.epBoostUsed;
					
					// Shows the booster button when no boosters are chosen and the ready button
					// otherwise.
					epBoosterButton.SetActive(modelParams.epBoostUsed <= 0);
					epBoosterButtonLabel.text = string.Format(Singleton<AppLocalization>.instance.Get("PreBattle_ArenaBoard_EPBooster_Amount"), profile.epBoostAmount);
					
					epBoosterReadyButton.SetActive(modelParams.epBoostUsed > 0);
					// A multiplier of 1.2 shows as +20%.
					epBoosterReadyButtonLabel.text = string.Format("+{0}%", Mathf.RoundToInt(modelParams.epBonusPercentage * 100) - 100);
				})
			);
		}
	}

	public void NextScene()
	{
		// With a cost of 3, 2 free and 5 paid tickets, the user confirms before paid tickets are
		// used. With no free tickets, it goes straight on.
		int ticketCost = ClientDataModel.current.arenaControlVarsDM.arenaTicketCost;
		int freeTickets = profile.freeTicketsAmount;
		int paidTickets = profile.premiumTicketsAmount;
		
		// 1. We don't have enough tickets
		if (profile.eventEnergy < ticketCost)
		{
			Singleton<IAPManager>.instance.ShowNotEnoughtEventCurrency();
		}
		// 2. Free tickets are not enough, so paid tickets will be used too
		else if (freeTickets > 0 && freeTickets < ticketCost && paidTickets > 0)
		{
			// Message
			System.Action accept = delegate() {
				GoToNextScene();
			};

			System.Action cancel = null;
			
			PopupManager.ShowPopup(PopupDataModel.CancelOk(
				Singleton<AppLocalization>.instance.Get("PreBattle_UsingPaidTickets_Title"),
				Singleton<AppLocalization>.instance.Get("PreBattle_UsingPaidTickets_Message"),
				   accept,
				   cancel,
				SceneRegistry.PopUpScene
		));
		}
		else
		{
			GoToNextScene();
		}
	}
	
	void GoToNextScene()
	{
		// Carries the arena and the chosen booster amount into the second pre-battle scene.
		PreBattleSecondController.Model properties = new PreBattleSecondController.Model ();
		
		properties.arenaDM = arenaDM;
		properties.epBoostUsed = epBoostUsed;
		
		SceneTransitionManager.PushToScene(SceneRegistry.PreBattleSecondScene, properties);
	}

	void OnDestroy()
	{
		// Balances the subscription made in Start.
		Singleton<UserProfileManager>.instance.Updated -= UpdateUserValuesOnUI;
	}
}
