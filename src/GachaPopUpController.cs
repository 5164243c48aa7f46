/*
 * Lists the hero-store gacha offers for the player's current side, starts a purchase when one is
 * clicked and moves to the gacha animation scene after a successful buy. Start waits for the
 * online-ready state. A coroutine then filters and sorts the offers, asks the session manager
 * which gachas are available, and only then loads the scrollable table. ConfigureInstance sets up
 * each row with OnGachaClicked as its click handler. The rows, the click handler and the info
 * popup all share the offer list, the availability map and the event flag.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class GachaPopUpController : PopupController
{
	public enum ModeType
	{
		NORMAL,
		FROM_EQUIP,
		EVENT,
		FROM_PREBATTLE
	}

	public class Model : PopupDataModel
	{
		public ModeType mode = ModeType.NORMAL;
		public string selectedHeroId;
		public Dictionary<string, HeroInstance> currentDeck;
	}

	public ScrollableList table;

	public float alternateTableItemSize;

	private Model popupModel;
	private List<GachaOfferDM> offers;
	private Dictionary<string, string[]> availableGachas; 
	private bool eventActive;

	protected override void Start()
	{
		popupModel = PopupManager.CurrentPopupDM as Model;
		offers = new List<GachaOfferDM>();
		table.camera.depth = camera.depth + 1;

		// Paired with the decrement in OnDestroy.
		PopupManager.popupIdCounter++;

		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => {
			StartCoroutine(CheckGachaAvailabilityCoroutine());
		});
	}

	private void OnDestroy()
	{
		PopupManager.popupIdCounter--;
	}

	private IEnumerator CheckGachaAvailabilityCoroutine()
	{
		// An event counts only when one is active and its state is not COMING_SOON; the flag later
		// selects event assets in the rows and the info popup.
		eventActive = Singleton<SWTDEventManager>.instance.IsAnyEventActive() && 
			Singleton<SWTDEventManager>.instance.currentEvent.state != SWTDEventState.COMING_SOON;

		var profile = Singleton<UserProfileManager>.instance.userProfile;
		var currentSide = profile.currentSide;

		// Keeps offers for the current side that the profile still has purchases left for, then
		// sorts them by ascending sortIndex.
		offers.AddRange(ClientDataModel.current.heroStoreDM.Values
			.Where(o => o.forceSide == currentSide && profile.HasPurchasesLeft(o)));
		
		offers.Sort((a, b) => a.sortIndex - b.sortIndex);
		
		var ready = false;
		Singleton<SessionManager>.instance.CheckGachaAvailability(currentSide, (resp) => {
			availableGachas = resp.payload;
			ready = true;
		});

		// Yields once per frame until the availability callback has stored its payload, so the
		// table is never filled before availableGachas is set.
		while (!ready)
			yield return null;

		int n = offers.Count;
		// With exactly two offers the table uses the alternate item size and scrolls down by one
		// item instead of going to the top.
		if (n == 2)
		{
			table.SetListItemSize(alternateTableItemSize);
		}

		table.SetConfigureInstanceDelegate(ConfigureInstance);
		table.ReloadData(n);
		if (n == 2)
		{
			table.GotoPosition(table.listItemSize);
		}
		else
		{
			table.GotoTop();
		}
	}

	private void ConfigureInstance(Transform t, int pos)
	{
		var item = t.GetComponent<GachaPopUpListItemController>();
		if (item != null)
		{
			item.Configure(offers[pos], availableGachas, table, eventActive, pos, OnGachaClicked);
		}
	}

	private void OnGachaClicked(GachaPopUpListPrefabController controller)
	{
		var gachaDM = controller.gachaDM;
		var mainAlt = controller.mainAlternative;
		var secondaryAlt = controller.secondaryAlternative;
		// Branches on which alternatives the row kept. With none, the not-enough-currency flow
		// opens for the offer's last alternative. With one, it checks funds and then asks for
		// confirmation. With two, it opens the currency options popup, passing the secondary
		// alternative before the main one.
		if (mainAlt == null && secondaryAlt == null)
		{
			var lastAlt = gachaDM.currencyAlternatives.LastOrDefault();
			Singleton<IAPManager>.instance.ShowNotEnoughCurrency(lastAlt.currencyId);
		}
		else if (secondaryAlt == null)
		{
			if (gachaDM.CheckEnoughCurrency(mainAlt))
			{
				AskForPurchaseConfirmation(gachaDM.name.ToUpper(), gachaDM.name, () =>
				{
					PurchaseGacha(gachaDM, mainAlt.currencyId);
				});
			}
			else
			{
				Singleton<IAPManager>.instance.ShowNotEnoughCurrency(mainAlt.currencyId);
			}
		}
		else if (mainAlt == null)
		{
			if (gachaDM.CheckEnoughCurrency(secondaryAlt))
			{
				AskForPurchaseConfirmation(gachaDM.name.ToUpper(), gachaDM.name, () =>
				{
					PurchaseGacha(gachaDM, secondaryAlt.currencyId);
				});
			}
			else
			{
				Singleton<IAPManager>.instance.ShowNotEnoughCurrency(secondaryAlt.currencyId);
			}
		}
		else
		{
			PopupManager.ShowPopup(PopupDataModel.GachaCurrencyOptions(
				gachaDM,	secondaryAlt, () => PurchaseGacha(gachaDM, secondaryAlt.currencyId),
							mainAlt, () => PurchaseGacha(gachaDM, mainAlt.currencyId),
				SceneRegistry.GachaCurrencyOptionsPopUpScene));
		}
	}

	private void PurchaseGacha(GachaOfferDM gachaDM, string currencyId)
	{
		// The hero collection is read before the purchase call and handed to FindNewHero
		// afterwards to identify the hero the purchase granted.
		var oldHeroes = Singleton<UserProfileManager>.instance.userProfile.heroes;

		// Achievement popups are set to NONE for the purchase and put back to NORMAL only on an
		// error or when no new hero is found; the success path does not restore it here.
		Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NONE;
		Singleton<IAPManager>.instance.PurchaseItem(gachaDM, currencyId,
			result => {
				if (result == IAPManager.Result.Error)
				{
					Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
				}
				else
				{
					OnRightButton();

					bool skillLevelUp;
					string heroInstanceId = GachaUtils.FindNewHero(oldHeroes, gachaDM, out skillLevelUp);

					// With no new hero id, the flow logs and stops without leaving the popup's
					// scene.
					if (string.IsNullOrEmpty(heroInstanceId))
					{
						Singleton<AchievementUtils>.instance.currentPopup = AchievementUtils.AchievementUtilsPopUp.NORMAL;
						Log.Error("GachaPopUpController no new hero given after gacha!!");
						return;
					}

					Reporting.GachaExecution(gachaDM, heroInstanceId, availableGachas[gachaDM.sKU]);

					//ARENA EVENT MOD
					int addEPBoost = 0;
					// Sums the EP-boost currency rewards in the reward set of the offer's gacha
					// set, but only while an arena event is active and not ENDED. For example,
					// reward items of 5 and 10 EP boost give epBoost 15; otherwise it stays 0.
					if(Singleton<SWTDEventManager>.instance.IsEventOfTypeActive(SWTDEventType.ARENA)
						&& Singleton<SWTDEventManager>.instance.currentEvent.state != SWTDEventState.ENDED)
					{
						var gachaSetDM = ClientDataModel.current.gachaSetsDM.TryGetValue(gachaDM.gachaSetId);
						if(gachaSetDM != null)
						{
							var gachaRewardDM = ClientDataModel.current.gachaRewardsDM.TryGetValue(gachaSetDM.rewardSetId);
							if(gachaRewardDM != null)
							{
								foreach (var reward in gachaRewardDM.rewardItems)
								{
									if(reward.rewardType == RewardType.CURRENCY && reward.rewardId == KnownCurrency.EPBoost.ToString())
										addEPBoost += reward.rewardAmount;
								}
							}
						}
					}
					//ARENA EVENT MOD END


					GachaAnimationController.Model nextModel = new GachaAnimationController.Model() {
						heroInstanceId = heroInstanceId,
						previousScene = SceneRegistry.GachaScene,
						skillLevelUp = skillLevelUp,
						popupMode = popupModel.mode,
						selectedHeroId = popupModel.selectedHeroId,
						//ARENA EVENT MOD
						epBoost = addEPBoost,
						currentDeck = popupModel.currentDeck
					};

					// The popup's mode, selected hero and deck travel to the animation scene
					// together with the new hero and the skill-level-up flag.
					SceneTransitionManager.PushToScene(SceneRegistry.GachaAnimationScene, nextModel);
				}
			});
	}

	public void OnInfoClick()
	{
		// The info popup always shows the first offer in sorted order. The list fills only after
		// availability returns, so before then this logs and returns.
		if (offers.Count == 0)
		{
			Log.Warning("No gacha offers found!!!!!!");
			return;
		}

		PopupManager.ShowPopup(PopupDataModel.GachaInfoPopUp(offers[0], eventActive, SceneRegistry.GachaInfoPopUpScene));
	}
}
