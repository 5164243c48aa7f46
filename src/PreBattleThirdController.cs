/*
 * Runs the last pre-battle screen. Once the game is online, it reads the model passed on by the
 * previous pre-battle screen, builds sorted lists of active consumables and passive items, works
 * out which event tickets to spend, and fills the booster slots. Start must finish before the
 * start button is used, because OnStartButtonCoroutine reads the model, the slots and ticketsToUse
 * that Start prepares. Pressing start checks energy and relic space, saves the selected passive
 * items, plays a spend animation, then asks SessionManager to begin a regular mission, an event
 * challenge or an event arena. The game scene is pushed from that request's callback.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class PreBattleThirdController : SceneController
{
	/// <summary>
	/// Static, so the chosen ids can still be read after this scene is gone. The list is cleared
	/// when coming from an event and at every start press, then refilled from the selected slots.
	/// </summary>
	[HideInInspector]
	public static List<string> passiveItems = new List<string>();

	public ConsumableSelectionSlot[] activeBoosters;
	public PassiveItemSelectionSlot[] passiveBoosters;
	public GameObject passiveBoostersContainer;
	public GameObject energyParticles;
	public EnergyIndicatorController energyIndicator;
	
	public PrefabProxy firstWinProxy;
	public GameObject energyContinueIcon;
	public GameObject ticketContinueIcon;
	public EventCurrencyAmountController eventCurrencyAmountController;
	public PathAnimationController eventCurrencySpentAnimation;

	public static string FIRST_WIN_PREFAB = "FirstWinStartMission";
	private PreBattleSecondController.Model model;
	private List<ConsumableDM> activeBoostersList; 
	private List<PassiveItemDM> passiveBoostersList;
	/// <summary>
	/// Maps a currency id to how many of that currency the start will spend. It is only built by
	/// ConfigureTickets, and only when an event exists.
	/// </summary>
	private Dictionary<string, int> ticketsToUse;
	/// <summary>
	/// Set once a start has begun, so repeated presses cannot launch a second mission while the
	/// first one is in flight.
	/// </summary>
	private bool startingMission;

	private System.Collections.IEnumerator Start()
	{
		this.energyParticles.SetActive(false);

		yield return StartCoroutine(Singleton<InitializationManager>.instance.WaitForOnline());

		this.model = SceneTransitionManager.CurrentSceneDM as PreBattleSecondController.Model;
		

		// With no scene model, falls back to a fixed first mission at difficulty 1 so the screen
		// can run on its own.
		if(this.model == null) // test mode //
		{
			this.model = new PreBattleSecondController.Model { world = ClientDataModel.current.worldsDM["C01W01"], mission = ClientDataModel.current.missionsDM["C01W01M01"], difficulty = 1, challengeLevel = 1, challengeTypesReport=new Dictionary<ChallengeDifficulty, string> () };
		}

		// Event runs use tickets instead of passive items, so the passive slots are hidden and any
		// earlier selection is cleared.
		passiveBoostersContainer.SetActive( !model.isComingFromEvent );

		if (model.isComingFromEvent)
		{
			PreBattleThirdController.passiveItems.Clear();
		}

		if(model.isComingFromEvent)
		{
			//hide/show indicator
			this.energyContinueIcon.SetActive(false);
			this.ticketContinueIcon.SetActive(true);

			SWTDEventDM currentEvent = Singleton<SWTDEventManager>.instance.currentEvent;
			// If the event is missing or not ACTIVE, the player is sent back and Start stops here,
			// so the booster lists and slots are never set up.
			if (currentEvent != null && currentEvent.state == SWTDEventState.ACTIVE)
			{
					StartCoroutine(Singleton<SWTDEventManager>.instance.CheckDayEndCoroutine());
			}
			else
			{
				Singleton<SWTDEventManager>.instance.ReturnFromEvent();
				yield break;
			}
		}
		else
		{
			this.LoadFirstWin();
			this.energyContinueIcon.SetActive(true);
			this.ticketContinueIcon.SetActive(false);
		}

		//setup active consumbales list. if it is an arena, then remove defense and Orbital Bombardmen boosters
		this.activeBoostersList = new List<ConsumableDM> ();
		GeneralConfigDM config = ClientDataModel.current.generalConfigDM;
		// Only store ids that also exist in consumablesDM are kept. Arena runs drop the
		// fortify-base and orbital-bombardment consumables; all other runs drop proton torpedoes.
		foreach (var cons_id in ClientDataModel.current.consumablesStoreItems.Keys)
		{
			ConsumableDM cons;
			if (ClientDataModel.current.consumablesDM.TryGetValue (cons_id, out cons)) {
				if (model.arenaDM != null) {
					if (cons.id == config.fortifyBaseConsumableId) {
						continue;
					}
					if (cons.id == config.orbitalBombardmentConsumableId) {
						continue;
					}
				}
				else
				{
					//remove proton torpedoes
					if(cons.id == config.protonTorpedoesConsumableId)
					{
						continue;
					}
				}
				this.activeBoostersList.Add (cons);
			}
		}

		// Ascending store order. For example, storeIndex values 4, 1, 2 become 1, 2, 4.
		this.activeBoostersList.Sort ((ConsumableDM a, ConsumableDM b) => a.storeIndex - b.storeIndex);

		//setup all passive list
		this.passiveBoostersList = new List<PassiveItemDM>(ClientDataModel.current.passiveItemsDM.Values);
		// Drops the first passive item with storeIndex 3. If there is none, Find gives null and
		// Remove takes nothing out.
		this.passiveBoostersList.Remove(this.passiveBoostersList.Find((PassiveItemDM item) => item.storeIndex == 3));
		
		this.passiveBoostersList.Sort((PassiveItemDM a, PassiveItemDM b) => a.storeIndex - b.storeIndex);

		// Tickets are worked out before the UI is filled, since later spending and reporting read
		// ticketsToUse.
		this.ConfigureTickets();

		this.UpdateConsumablesUI();
	}

	/// <summary>
	/// Ticket cost comes from the colour challenge (boostCost when boosted, else ticketCost) or
	/// from the arena ticket cost, and is 0 otherwise. Free tickets are spent first, then paid
	/// ones. For example, a cost of 3 with 1 free and 5 paid gives {free: 1, paid: 2}.
	/// </summary>
	private void ConfigureTickets()
	{
		//ONLY GOR EVENT
		var currentEvent= Singleton<SWTDEventManager>.instance.currentEvent;
		if(currentEvent == null)
		{
			return;
		}

		var user = Singleton<UserProfileManager>.instance.userProfile;

		var freeCurrency = currentEvent.free_CurrencyId;
		var paidCurrency =currentEvent.paid_CurrencyId;
		var requiredTickets = 0;
		
		if(this.model.challengeDm != null) //is color challenge
		{
			requiredTickets = !this.model.challengeBoost ? this.model.challengeDm.ticketCost : this.model.challengeDm.boostCost;
		}
		else if(model.arenaDM != null)
		{
			requiredTickets = ClientDataModel.current.arenaControlVarsDM.arenaTicketCost;
		}
		var free_amount = user.currencies.TryGetValue<int>(freeCurrency); 
		var paid_amount = user.currencies.TryGetValue<int>(paidCurrency);

		
		this.ticketsToUse = new Dictionary<string, int>();
		// Each pass takes one ticket. When both balances reach zero, later passes add nothing, so
		// the map can hold fewer tickets than required.
		for (int i = 0; i < requiredTickets; i++)
		{
			//if we have free tickets
			if(free_amount > 0)
			{	
				
				if (this.ticketsToUse.ContainsKey (freeCurrency))
				{
					this.ticketsToUse[freeCurrency]++;
				}
				else this.ticketsToUse.Add(freeCurrency , 1);

				free_amount--;

				continue;
			}
			//if we have paid tickets
			if(paid_amount > 0)
			{	
				if (this.ticketsToUse.ContainsKey (paidCurrency))
				{
					this.ticketsToUse[paidCurrency]++;
				}
				else this.ticketsToUse.Add(paidCurrency , 1);
				
				paid_amount--;

				continue;
			}
		}
	}

	/// <summary>
	/// Also runs again when the shop popup closes, so it must be able to reconfigure slots that are
	/// already filled. Slots are paired with list entries by index, and any extra slots are hidden.
	/// </summary>
	private void UpdateConsumablesUI()
	{
		// Resets the soft currency tracked on the first passive slot. At start time its negated
		// value is reported as the amount spent.
		passiveBoosters [0].softCurrencyAmount.tempSoftCurrencyChange = 0;

		int i = 0;
		for(i = 0; i < this.passiveBoosters.Length && i < this.passiveBoostersList.Count; i++)
		{
			this.passiveBoosters[i].Configure (this.passiveBoostersList[i], delegate(string id){this.OpenShop (id);});
		}
		while(i< this.passiveBoosters.Length)
		{
			this.passiveBoosters[i++].gameObject.SetActive(false);
		}

		if(this.model.challengeDm != null)
		{
			// A no-consumables challenge configures every active slot with no consumable and skips
			// the normal fill.
			var hasNoConsumablesChallenge = this.model.challengeDm.GetChallengeTypeDM<NoConsumablesChallengeTypeDM> ();

			if(hasNoConsumablesChallenge != null)
			{
				foreach (var item in this.activeBoosters) {
					item.Configure ();
				}

				return;
			}
		}


		var config = ClientDataModel.current.generalConfigDM;

		for(i = 0; i < this.activeBoosters.Length && i < this.activeBoostersList.Count; i++)
		{
			var b = this.activeBoostersList[i];

			if(model.arenaDM != null)
			{
				if (b.id == config.orbitalBombardmentConsumableId) 
				{
					if (!ClientDataModel.current.consumablesDM.TryGetValue (config.protonTorpedoesConsumableId, out b)) 
					{
						Log.Warning ("Could not find consumable with id = " + config.protonTorpedoesConsumableId);
						this.activeBoosters[i].gameObject.SetActive(false);
						continue;
					}
				}
			}

			// Each slot gets two callbacks: one opens the shop for its item, the other shows that
			// consumable's skill card.
			this.activeBoosters[i].Configure (b, delegate(string id){this.OpenShop (id);}, delegate(ConsumableDM cons) {this.ChangeSkillDescription (cons);});
		}

		while(i< this.activeBoosters.Length)
		{
			this.activeBoosters[i++].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// An empty id means the player lacks soft currency. Otherwise the shop popup for that item
	/// opens and refreshes the slots when it closes.
	/// </summary>
	private void OpenShop(string id)
	{
		if (String.IsNullOrEmpty (id))
			Singleton<IAPManager>.instance.ShowNotEnoughSoftCurrency ();
		else
			PopupManager.ShowPopup (PopupDataModel.PreBattleShop (id, delegate(string s) {
				this.UpdateConsumablesUI ();
				}, null, SceneRegistry.PreBattleShopPopUpScene));
	}

	private void ChangeSkillDescription(ConsumableDM cons)
	{
		PopupManager.ShowPopup (PopupDataModel.PreBattleSupportCards (cons.skillDM.name, cons.skillDM.description, cons.asset2dOn, SceneRegistry.PreBattleSupportCardsPopupScene));
	} 
	
	/// <summary>
	/// Energy is only checked for non-event runs, and a count of exactly 0 opens the energy
	/// purchase popup. A full relic inventory shows a popup that either opens the relic inventory
	/// or starts the mission anyway.
	/// </summary>
	public void OnStartButton()
	{
		var user = Singleton<UserProfileManager>.instance.userProfile;

		Action action = delegate() { StartCoroutine(this.OnStartButtonCoroutine()); };


		if (!this.model.isComingFromEvent && user.missionEnergy == 0)
		{
			PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EnergyPurchasePopUpScene));			
		}
		else if (user.relics != null && user.relics.Count >= ClientDataModel.current.generalConfigDM.maxRelicsAmount)
		{
			string title = Singleton<AppLocalization>.instance.Get("MaxRelics_Title");
			string message = string.Format(Singleton<AppLocalization>.instance.Get("MaxRelics_Msg"), ClientDataModel.current.generalConfigDM.maxRelicsAmount);
			string buttonLabel = Singleton<AppLocalization>.instance.Get("MaxRelic_ContinueButtonLabel");
			string otherLabel = Singleton<AppLocalization>.instance.Get("MaxRelic_RelicButton");

			Action action2 = delegate () {SceneTransitionManager.PushToScene(SceneRegistry.RelicInventoryScene); };
			PopupManager.ShowPopup(PopupDataModel.Full(title, message, otherLabel, action2, buttonLabel ,action));
		}
		else
		{
			action();
		}
	}

	private IEnumerator OnStartButtonCoroutine()
	{
		// Ignores presses made while a start is already under way.
		if(this.startingMission)
			yield break;

		this.startingMission = true;
		UICamera.StartBlockingInput();
		
		//save the consumables used to start the start
		PreBattleThirdController.passiveItems.Clear ();
		foreach ( var pItem in this.passiveBoosters) 
		{
			if(pItem.passiveItemsDM != null && pItem.isSelected) 
			{
				PreBattleThirdController.passiveItems.Add(pItem.passiveItemsDM.id);
			}
		}

		var profile = Singleton<UserProfileManager>.instance.userProfile;
		string missionUid;
		List<HeroInstance> heroesInstances; 

		if (this.model.arenaDM == null) //regular battle
		{
			// Built from the user id, the mission id and a random value. For example, "u1" + "M1"
			// + "0.42" gives "u1M10.42".
			missionUid = profile.basicUserData._id + this.model.mission.id + UnityEngine.Random.value.ToString ();
			Singleton<UserProfileManager>.instance.lastPlayedMissionUid = missionUid;
			heroesInstances = new List<HeroInstance>(profile.currentDeck.Values);
		}
		else //arena
		{
			missionUid = profile.basicUserData._id + this.model.arenaDM.id + UnityEngine.Random.value.ToString ();
			heroesInstances = new List<HeroInstance>(profile.currentArenaDeck.Values);
		}
		var heroes = heroesInstances.ConvertAll<string> ((HeroInstance item) => item.id);

		// The level of the tower on the profile's current side, passed on to the game scene model.
		var towerLevel = profile.towers[profile.currentSide].level;
		Singleton<UserProfileManager>.instance.lastPlayedMissionUid = missionUid;
			
		if (this.model.isComingFromEvent)
		{
			var currentEvent = Singleton<SWTDEventManager>.instance.currentEvent;
			if (currentEvent == null)
			{
				Log.Error ("Event is not available!!!");
				UICamera.StopBlockingInput ();
				yield break;
			}
			
			// The server's day entry for the manager's current day id. It is compared with the
			// locally held day to spot a day change.
			var serverDay = Singleton<SWTDEventManager>.instance.managerController.GetEventDays().TryGetValue(Singleton<SWTDEventManager>.instance.currentDayId);
			
			if(currentEvent.state == SWTDEventState.NOT_STARTED)
			{
				Log.Error("event hasn't started yet");
				UICamera.StopBlockingInput();
				yield break;
			}
			
			// A changed day or an ended event blocks the start. An ended event uses its last day,
			// and the OK button fetches that day's rewards.
			if(Singleton<SWTDEventManager>.instance.currentEventDay != serverDay ||  currentEvent.state == SWTDEventState.ENDED)
			{
				string dayId=null;
				if(currentEvent.state == SWTDEventState.ENDED)
				{
					dayId = currentEvent.GetLastDayDm().id;
				}
				else
				{
					dayId = Singleton<SWTDEventManager>.instance.currentDayId;
				}
				
				if(String.IsNullOrEmpty(dayId))
				{
					Log.Error("dayId is null");
					UICamera.StopBlockingInput();
					yield break;
				}
				
				// Input is unblocked before the popup so its button can be pressed.
				UICamera.StopBlockingInput();
				PopupManager.ShowPopup(
					PopupDataModel.Ok(
						Singleton<AppLocalization>.instance.Get("EventEndPopup_Title"),
						Singleton<AppLocalization>.instance.Get("EventEndPopup_DailyMessage"),
						mOnButtonAction: () => StartCoroutine(OnEventDayEnd(dayId))
						));
				yield break;
			}
			
			//is is a color challenge?
			if(this.model.challengeDm != null)
			{
				ChallengeDifficulty difficulty;
				// Difficulty 2 maps to EASY, 3 to MEDIUM and 4 to HARD; any other value falls back
				// to EASY.
				switch (this.model.difficulty)
				{
				case 2: difficulty = ChallengeDifficulty.EASY; break;
				case 3: difficulty = ChallengeDifficulty.MEDIUM; break;
				case 4: difficulty = ChallengeDifficulty.HARD; break;
				default: difficulty = ChallengeDifficulty.EASY; break;
				}

				// Reported as -1 when the player is not in frenzy.
				float challengeFrenzyMult = profile.IsInFrenzy ? profile.challengeEventUserData.frenzyMultiplier : -1;

				// The ticket animation and loading fade finish before the request is sent, and
				// input is released right before it.
				yield return StartCoroutine(this.ConfigureAndShowTicketsSpendAnimationCoroutine());
				yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot));

				UICamera.StopBlockingInput();

				Singleton<SessionManager>.instance.EventChallengeBegin(currentEvent.id, this.model.challengeDm.id, heroes.ToArray(),passiveItems.ToArray(),this.model.challengeBoost, this.ticketsToUse, difficulty: difficulty, cb:  (err, resp) => 
 				{
					// On an error the callback stops here, so no scene change happens.
					if (err != null)
					{
						return;
					}
					Reporting.EventChallengeStart(this.model.mission, missionUid, this.model.challengeDm, heroesInstances, passiveItems, -this.passiveBoosters [0].softCurrencyAmount.tempSoftCurrencyChange, difficulty, towerLevel, this.model.challengeBoost, ticketsToUse, challengeFrenzyMult);
					Reporting.EventChallengeStartOptions(missionUid, this.model.challengeTypesReport, difficulty);
					Reporting.HeroRelicList();
					Reporting.TowerRelicList();
					
					string specialWaveId=null;
					// The server's payload, when non-empty, names a special wave for the game
					// scene.
					if(resp !=null && !String.IsNullOrEmpty(resp.payload))
					{
						specialWaveId = resp.payload;
					}
					
					Log.Debug("OnStartButtonCoroutine: specialWaveId: " + specialWaveId);
					
					var response = new MiniGameSceneController.Model { missionId = this.model.mission.id, difficulty = this.model.difficulty, towerLevel = towerLevel,
						selectedPassiveItems = PreBattleThirdController.passiveItems, missionUid = missionUid, challengeDm = this.model.challengeDm,
						challengeLevel = this.model.challengeLevel, challengeFrenzyMult = challengeFrenzyMult, specialWaveId=specialWaveId};
					
					SceneTransitionManager.PushToScene(SceneRegistry.SwtdGame, response);
				});
			}
			else if (model.arenaDM != null) //is event arena
			{
				// An arena start needs at least one ticket entry; otherwise it is logged and
				// stopped.
				if (this.ticketsToUse.Count == 0) {
					Log.Error ("User doesn't have tickets");
					UICamera.StopBlockingInput();
					yield break;
				}
				yield return StartCoroutine(this.ConfigureAndShowTicketsSpendAnimationCoroutine());
				// Uses the first currency key as enumerated.
				string ticketToUse = ticketsToUse.Keys.ToList()[0];
				yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot));
				
				UICamera.StopBlockingInput();
				
				Singleton<SessionManager>.instance.ArenaBegin(currentEvent.id, heroes.ToArray(), this.model.epBoostUsed, ticketToUse, cb: (resp) =>
				                                               {
					Reporting.EventArenaStart(ClientDataModel.current.arenaControlVarsDM.arenaInitialScrapsAmount, missionUid, heroesInstances, passiveItems, -this.passiveBoosters [0].softCurrencyAmount.tempSoftCurrencyChange, towerLevel, this.ticketsToUse, epboost: this.model.epBoostUsed);
					Reporting.HeroRelicList();
					Reporting.TowerRelicList();

					var response = new MiniGameSceneController.Model { towerLevel = towerLevel,
						missionUid = missionUid, arenaDm = this.model.arenaDM, arenaWaves= new List<ArenaWave>(resp.payload.waves), epBoostUsed = this.model.epBoostUsed, specialWaveId=resp.payload.special_waveId,
						selectedPassiveItems = new List<string>()};
					
					SceneTransitionManager.PushToScene(SceneRegistry.SwtdGame, response);
				});
			}
		}
		else
		{
			// Regular missions show the energy spend animation instead of tickets.
			this.energyParticles.SetActive(true);
			yield return StartCoroutine(this.energyIndicator.ShowSpendAnimation());
			
			yield return StartCoroutine(LoadingPopupManager.ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType.ScreenShot));
			
			UICamera.StopBlockingInput();

			Singleton<SessionManager>.instance.BeginMission(this.model.mission.id, heroes, this.model.difficulty, passiveItems,delegate(DefaultResponse resp) {
				Reporting.MissionStartEvent(this.model.mission, missionUid, heroesInstances, passiveItems, -this.passiveBoosters[0].softCurrencyAmount.tempSoftCurrencyChange, model.difficulty);
				Reporting.HeroRelicList();
				Reporting.TowerRelicList();
				
				var response = new MiniGameSceneController.Model { missionId = this.model.mission.id, difficulty = this.model.difficulty, towerLevel = towerLevel, selectedPassiveItems = passiveItems, missionUid = missionUid};
				
				SceneTransitionManager.PushToScene(SceneRegistry.SwtdGame, response);
			});
		}
	}

	/// <summary>
	/// Runs the ticket counter animation alongside the path animation and returns only when both
	/// are done. Without an amount controller, the flag starts true, so only the path animation is
	/// awaited.
	/// </summary>
	private IEnumerator ConfigureAndShowTicketsSpendAnimationCoroutine()
	{
		var currencyAnimationReady = true;

		if (this.eventCurrencyAmountController != null)//show tickets controller
		{
			currencyAnimationReady = false;
			int ticketsQuantity = 0;
			// Adds up the counts across currencies; for example, {free: 1, paid: 2} gives 3.
			foreach (var key in ticketsToUse.Keys)
			{
				ticketsQuantity += ticketsToUse[key];
			}

			StartCoroutine(this.eventCurrencyAmountController.ShowSpendingAnimationCoroutine(ticketsQuantity, () => { currencyAnimationReady = true; }));
		}

		yield return StartCoroutine(this.eventCurrencySpentAnimation.StartAnimation());

		while (!currencyAnimationReady) 
		{
			yield return null;
		}
	}

	/// <summary>
	/// Polls each frame until the rewards request answers. If there was an error or no payload, it
	/// returns to the board; otherwise it shows the previous results.
	/// </summary>
	private IEnumerator OnEventDayEnd(string dayId)
	{
		EventCollectedData eventDataCollect = null;
		bool ready = false;
		Singleton<SessionManager>.instance.EventLastDayRewards(dayId, (error,response)=>
		{
			if(error ==null)
			{
				if(response.payloadHasData)
				{
					eventDataCollect = response.payload;
				}
			}
			ready=true;
		});
		
		while(!ready) yield return null;
		
		if(eventDataCollect == null)
		{
			Singleton<SWTDEventManager>.instance.ReturnToBoard();
		}
		else
		{
			var res = new EventPreviousResultController.Model() {eventDataCollect=eventDataCollect};
			SceneTransitionManager.PushToScene(SceneRegistry.EventPreviousResult, res);
		}
	}

	private void LoadFirstWin()
	{
		var profile = Singleton<UserProfileManager>.instance.userProfile;

		// The first-win banner loads only when first win is enabled and its remaining time is 0 or
		// less.
		if (!profile.IsFirstWinEnable || profile.FirstWinDeltaTime > 0)
		{
			return;
		}

		if (this.firstWinProxy != null)
		{
			var asset = ClientDataModel.current.generalAssetsDM.TryGetValue(PreBattleThirdController.FIRST_WIN_PREFAB);
			if (asset == null)
			{
				Log.Warning ("Unable to load full bg: general asset id: {0}", PreBattleThirdController.FIRST_WIN_PREFAB);
				return;
			}
			
			if (!String.IsNullOrEmpty(asset.assetName))
			{
				StartCoroutine(this.firstWinProxy.ChangeAssetCoroutine(asset.assetName, asset.bundleId, -1, true));
			}		
		}
	}
}
