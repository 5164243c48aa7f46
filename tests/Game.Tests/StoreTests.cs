using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class StoreTests : GameTest
{
	/// Starts each test from an empty engine and billing unpaid.
	public StoreTests() : base("game-store-tests")
	{
		// Billing starts every test answering "cancel", so a crystal pack is never paid unless a
		// test changes this.
		Mobage.SocialService.purchaseStatus = Mobage.CancelableAPIStatus.CancelableAPIStatusCancel;
	}

	public override void Dispose()
	{
		base.Dispose();
		// The status is static and outlives the instance, so it is put back to unpaid for the next
		// test.
		Mobage.SocialService.purchaseStatus = Mobage.CancelableAPIStatus.CancelableAPIStatusCancel;
	}


	/// Plays from the splash (the server's user has ended the tutorial) to the light side's
	/// first hero and on to the planet map, with the server's crystals given before the client signs in (and
	/// reads their count) and its credits before the side is chosen.
	void ToPlanets(int credits, int crystals)
	{
		StartServer();
		// The gift lands before sign-in, so the client's first read of the wallet already holds
		// these crystals.
		server.Account.GiftCrystals(crystals);
		BootToSideSelection();
		// The call takes a difference, not a total. With 500 held and 1200 wanted it adds 700;
		// with less wanted the difference is negative.
		server.Account.DebugAddCurrency("softCurrency", credits - server.Account.Profile.currencies["softCurrency"]);
		PickLightSideAndGoToPlanets();
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => { });
		RunFrames(10);
	}

	/// From the planet map to the hero collection and its hero store, until the light box shows (with
	/// its event art, while the data model's event runs).
	static GameObject OpenHeroStore()
	{
		Click(SceneRegistry.PlanetSelectionScene, "mainMenu/heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);
		Click(SceneRegistry.GachaScene, "gachaStoreButton");
		WaitForPopup(SceneRegistry.GachaPopUpScene);
		// The box is looked up again after the wait, because the predicate keeps nothing it finds.
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.GachaPopUpScene).transform.Find("HeroBoxRow(Clone)/GACHA_LIGHT_Event") != null), "no hero box");
		RunFrames(5);
		return SceneRoot(SceneRegistry.GachaPopUpScene).transform.Find("HeroBoxRow(Clone)/GACHA_LIGHT_Event").gameObject;
	}

	static int HeroesOwned(string heroId)
	{
		// Reads the client's profile, not the server's, and counts every copy of the hero, so a
		// duplicate would make it 2.
		return Profile.heroes.Values.Count(hero => hero.heroId == heroId);
	}

	[Fact]
	public void HeroBoxBoughtWithCreditsShowsTheAnimationAndTheNewHero()
	{
		// Credits and crystals both pay: the player picks credits in the currency choice.
		ToPlanets(1200, 30);
		GameObject box = OpenHeroStore();
		Assert.Equal("30", box.transform.Find("MainPrice/Price").GetComponent<UILabel>().text);
		Assert.Equal("1000", box.transform.Find("SecondaryPrice/Price").GetComponent<UILabel>().text);
		Assert.True(UICamera.Click(box.transform.Find("Button").gameObject));
		WaitForPopup(SceneRegistry.GachaCurrencyOptionsPopUpScene);
		Click(SceneRegistry.GachaCurrencyOptionsPopUpScene, "leftButton");

		WaitForScreen(SceneRegistry.GachaAnimationScene);
		WaitForScreen(SceneRegistry.GachaResultsScene);
		Assert.Equal(1, HeroesOwned("HD0002"));
		Assert.Equal(200, server.Account.Profile.currencies["softCurrency"]);
		Assert.Equal(30, server.Account.Profile.currencies["virtualCoin"]);
		// The server's profile must agree with the client's count above.
		Assert.Equal(1, server.Account.Profile.heroes.Values.Count(hero => hero.heroId == "HD0002"));
	}

	[Fact]
	public void HeroBoxBoughtWithCrystalsAfterConfirmation()
	{
		// Credits short: crystals are the only price shown, and the buy is confirmed first.
		ToPlanets(500, 30);
		GameObject box = OpenHeroStore();
		Assert.False(box.transform.Find("SecondaryPrice").gameObject.activeSelf);
		Assert.True(UICamera.Click(box.transform.Find("Button").gameObject));
		ConfirmPopup(SceneRegistry.PopUpScene);

		WaitForScreen(SceneRegistry.GachaResultsScene);
		Assert.Equal(0, server.Account.Profile.currencies["virtualCoin"]);
		Assert.Equal(500, server.Account.Profile.currencies["softCurrency"]);
		Assert.Equal(1, HeroesOwned("HD0002"));
	}

	[Fact]
	public void HeroBoxIsRefusedWhenTheCurrencyIsShortAndTheCrystalStoreIsOffered()
	{
		// Both wallets are short: 29 crystals against 30, and 500 credits against 1000. The
		// crystal store opens with no confirmation, and nothing is spent.
		ToPlanets(500, 29);
		GameObject box = OpenHeroStore();
		Assert.True(UICamera.Click(box.transform.Find("Button").gameObject));
		WaitForPopup(SceneRegistry.HardCurrencyPurchasePopUpScene);
		Assert.Null(SceneRoot(SceneRegistry.PopUpScene));
		Assert.Equal(0, HeroesOwned("HD0002"));
		Assert.Equal(29, server.Account.Profile.currencies["virtualCoin"]);
		Assert.Equal(500, server.Account.Profile.currencies["softCurrency"]);
	}

	[Fact]
	public void CrystalPackIsNotCreditedWhenBillingAnswersUnpaid()
	{
		// No crystals are gifted, and billing stays unpaid from the constructor.
		ToPlanets(500, 0);
		Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
		GameObject store = WaitForPopup(SceneRegistry.HardCurrencyPurchasePopUpScene);
		Assert.True(RunFramesUntil(() => store.transform.Find("OfferItem(Clone)") != null), "no crystal packs");
		Assert.Equal("USD 0.99", store.transform.Find("OfferItem(Clone)/priceLabel").GetComponent<UILabel>().text);
		Click(SceneRegistry.HardCurrencyPurchasePopUpScene, "OfferItem(Clone)/purchaseOfferButton");
		RunFrames(30);

		// The store stays open and nothing is credited.
		Assert.NotNull(SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene));
		Assert.Equal(0, Profile.hardCurrentyAmount);
		int crystals;
		// The server's wallet may have no crystal entry at all; a missing entry is read as 0.
		Assert.Equal(0, server.Account.Profile.currencies.TryGetValue("virtualCoin", out crystals) ? crystals : 0);
	}

	[Fact]
	public void CreditsAreBoughtWithCrystalsAndRefusedWhenTheyAreShort()
	{
		// 10 crystals cover the first offer (10) but not the second (25).
		ToPlanets(500, 10);
		Singleton<IAPManager>.instance.ShowNotEnoughSoftCurrency();
		GameObject store = WaitForPopup(SceneRegistry.SoftCurrencyPurchasePopUpScene);
		Assert.True(RunFramesUntil(() => store.transform.Find("OfferItem(Clone)") != null), "no credit offers");
		// The second offer (1500 credits for 25 crystals) is more than the wallet holds.
		GameObject[] offers = Enumerable.Range(0, store.transform.childCount).Select(i => store.transform.GetChild(i).gameObject).Where(go => go.name == "OfferItem(Clone)").ToArray();
		Assert.Equal(2, offers.Length);
		Assert.True(UICamera.Click(offers[1].transform.Find("purchaseOfferButton").gameObject));
		WaitForPopup(SceneRegistry.HardCurrencyPurchasePopUpScene);
		Assert.Equal(500, server.Account.Profile.currencies["softCurrency"]);
		Click(SceneRegistry.HardCurrencyPurchasePopUpScene, "leftButton");
		// The offers found earlier are reused, so the crystal store must be gone before the next
		// tap reaches the credit store.
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene) == null), "the crystal store stayed");

		// The first (500 credits for 10 crystals), confirmed.
		Assert.True(UICamera.Click(offers[0].transform.Find("purchaseOfferButton").gameObject));
		ConfirmPopup(SceneRegistry.PopUpScene);
		// The server answers over several frames. 500 held plus 500 bought gives 1000, and
		// crystals drop from 10 to 0.
		Assert.True(RunFramesUntil(() => server.Account.Profile.currencies["softCurrency"] == 1000), "no credits");
		Assert.Equal(0, server.Account.Profile.currencies["virtualCoin"]);
	}

	/// <summary>
	/// Waits for the first offer, then keeps only direct children of that name, in child order,
	/// which is the order tests index.
	/// </summary>
	static GameObject[] Offers(GameObject store)
	{
		Assert.True(RunFramesUntil(() => store.transform.Find("OfferItem(Clone)") != null), "no offers in " + store.name);
		return Enumerable.Range(0, store.transform.childCount).Select(i => store.transform.GetChild(i).gameObject).Where(go => go.name == "OfferItem(Clone)").ToArray();
	}

	static string PopupTitle()
	{
		return WaitForPopup(SceneRegistry.PopUpScene).transform.Find("title").GetComponent<UILabel>().text;
	}

	/// <summary>
	/// A currency the server's profile lacks reads as 0.
	/// </summary>
	static int Currency(GameServer.Server server, string id)
	{
		int amount;
		return server.Account.Profile.currencies.TryGetValue(id, out amount) ? amount : 0;
	}

	[Fact]
	public void EnergyIsBoughtWithCreditsAndRefusedWhenTheCrystalsAreShort()
	{
		// 4 crystals fall one short of the 5-crystal energy offer. 500 credits pay the 200-credit
		// one and leave 300.
		ToPlanets(500, 4);
		int energy = Currency(server, "playingEnergy");
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EnergyPurchasePopUpScene));
		GameObject[] offers = Offers(WaitForPopup(SceneRegistry.EnergyPurchasePopUpScene));
		// 5 energy for 5 crystals (one more than the wallet holds), 2 for 200 credits.
		Assert.Equal("5", offers[0].transform.Find("priceLabel").GetComponent<UILabel>().text);
		Assert.True(UICamera.Click(offers[0].transform.Find("purchaseOfferButton").gameObject));
		WaitForPopup(SceneRegistry.HardCurrencyPurchasePopUpScene);
		Assert.Equal(energy, Currency(server, "playingEnergy"));
		Click(SceneRegistry.HardCurrencyPurchasePopUpScene, "leftButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene) == null), "the crystal store stayed");

		Assert.True(UICamera.Click(offers[1].transform.Find("purchaseOfferButton").gameObject));
		Assert.Equal("2 ENERGY", PopupTitle());
		PopupController confirm = SceneRoot(SceneRegistry.PopUpScene).GetComponent<PopupController>();
		Assert.Equal(new[] { "Cancel", "OK" }, new[] { confirm.leftLabel.text, confirm.rightLabel.text });
		Click(SceneRegistry.PopUpScene, "rightButton");
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PopUpScene) != null && SceneRoot(SceneRegistry.EnergyPurchasePopUpScene) == null), "no purchase answer");
		Assert.Equal("Purchase complete", PopupTitle());
		Assert.Equal(energy + 2, Currency(server, "playingEnergy"));
		Assert.Equal(300, Currency(server, "softCurrency"));
		// The client's energy must show the same +2 as the server's.
		Assert.Equal(energy + 2, Profile.missionEnergy);

		// One short of the most energy a player may hold, five more are refused before any payment.
		Click(SceneRegistry.PopUpScene, "rightButton");
		GeneralConfigDM config = ClientDataModel.current.generalConfigDM;
		// Sets only the client's energy, one below the cap of purchasable plus auto-refill energy.
		// The refusal must therefore come from the client, and the server keeps its earlier count.
		Profile.currencies["playingEnergy"] = config.maxPurchasableEnergy + config.maxAutoRefillEnergy - 1;
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EnergyPurchasePopUpScene));
		Assert.True(UICamera.Click(Offers(WaitForPopup(SceneRegistry.EnergyPurchasePopUpScene))[0].transform.Find("purchaseOfferButton").gameObject));
		Assert.Equal("Energy full", PopupTitle());
		Assert.Equal(energy + 2, Currency(server, "playingEnergy"));
	}

	[Fact]
	public void ConsumableIsBoughtWithCreditsAndRefusedWhenTheCrystalsAreShort()
	{
		// With 0 crystals the 10-crystal offer fails after confirmation. The 100-credit one takes
		// 500 down to 400.
		ToPlanets(500, 0);
		int bombs = ClientDataModel.current.consumablesDM["CONS_BOMB"].quantity;
		string bought = null;
		// The callback records which consumable was bought; it must stay null until a purchase
		// succeeds.
		PopupManager.ShowPopup(PopupDataModel.PreBattleShop("CONS_BOMB", id => bought = id, null, SceneRegistry.PreBattleShopPopUpScene));
		GameObject[] offers = Offers(WaitForPopup(SceneRegistry.PreBattleShopPopUpScene));
		// 5 bombardments for 10 crystals: the purchase fails and nothing is spent.
		Assert.True(UICamera.Click(offers[1].transform.Find("purchaseOfferButton").gameObject));
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.Equal("Purchase failed", PopupTitle());
		Click(SceneRegistry.PopUpScene, "rightButton");
		Assert.Equal(bombs, ClientDataModel.current.consumablesDM["CONS_BOMB"].quantity);
		Assert.Equal(500, Currency(server, "softCurrency"));

		// 1 bombardment for 100 credits; the caller hears of it once the success is confirmed.
		Assert.True(UICamera.Click(offers[0].transform.Find("purchaseOfferButton").gameObject));
		ConfirmPopup(SceneRegistry.PopUpScene);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.PreBattleShopPopUpScene) == null), "the shop stayed");
		Assert.Equal("Purchase complete", PopupTitle());
		Click(SceneRegistry.PopUpScene, "rightButton");
		Assert.Equal("CONS_BOMB", bought);
		Assert.Equal(bombs + 1, ClientDataModel.current.consumablesDM["CONS_BOMB"].quantity);
		Assert.Equal(400, Currency(server, "softCurrency"));
	}

	[Fact]
	public void EventTicketsAreRefusedToAPlayerWhoCannotTakePartInAnEvent()
	{
		// The event runs, but this player has not won the mission that opens it: the tickets store lists
		// the event's champion and its offers, but the player cannot take part.
		ToPlanets(500, 30);
		PopupManager.ShowPopup(PopupDataModel.EmptyModel(SceneRegistry.EventCurrencyPurchasePopUpScene));
		GameObject[] offers = Offers(WaitForPopup(SceneRegistry.EventCurrencyPurchasePopUpScene));
		Assert.Equal(3, offers.Length);
		Assert.True(UICamera.Click(offers[1].transform.Find("purchaseOfferButton").gameObject));
		Assert.Equal("Not yet", PopupTitle());
		Assert.Equal(500, Currency(server, "softCurrency"));
		// The refusal happens before payment, so neither credits nor tickets change.
		Assert.Equal(0, Currency(server, GameServer.DataModelBuilder.EventTicketsId));
	}

	[Fact]
	public void FirstPurchaseOfferShowsToANewPlayerUntilBought()
	{
		// 20 crystals exactly pay the 20-crystal Starter Pack. Credits go from 500 to 3500 and
		// crystals to 0.
		ToPlanets(500, 20);
		Click(SceneRegistry.PlanetSelectionScene, "mainMenu/heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);
		GameObject offerButton = SceneRoot(SceneRegistry.GachaScene).GetComponent<GachaController>().specialOfferButton;
		Assert.True(offerButton.activeSelf);
		Click(SceneRegistry.GachaScene, "specialOfferButton");
		GameObject popup = WaitForPopup(SceneRegistry.FirstTimePurchasePopup);
		Assert.Equal("Starter Pack", popup.transform.Find("offerItem1/titleLabel").GetComponent<UILabel>().text);
		Assert.Equal("20", popup.transform.Find("offerItem1/priceLabel").GetComponent<UILabel>().text);
		Assert.False(popup.transform.Find("offerItem2").gameObject.activeSelf);
		Click(SceneRegistry.FirstTimePurchasePopup, "offerItem1");

		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.FirstTimePurchasePopup) == null), "the offer stayed");
		Assert.Equal("Starter Pack bought", PopupTitle());
		Assert.Equal(3500, Currency(server, "softCurrency"));
		Assert.Equal(0, Currency(server, "virtualCoin"));
		// Gives the gacha screen frames to hide its offer button once the pack is bought.
		RunFrames(2);
		Assert.False(offerButton.activeSelf);
		Assert.False(Singleton<FirstTimePurchaseManager>.instance.isActive());
	}

	[Fact]
	public void FirstPurchaseOfferEndsWhenItsHoursSinceRegistrationArePast()
	{
		ToPlanets(500, 20);
		Assert.True(Singleton<FirstTimePurchaseManager>.instance.isActive());
		long hours = ClientDataModel.current.generalConfigDM.ftupDurationInHours;
		// An hour is 3,600,000 ms. Registration is moved back by the whole duration plus 1000 ms,
		// so the offer ended one second ago.
		Profile.basicUserData.registrationTs = TimeUtility.ServerTs - hours * 3600000 - 1000;
		// The offer's state is only re-evaluated here, on an explicit update.
		Singleton<FirstTimePurchaseManager>.instance.UpdateStatus();
		Assert.False(Singleton<FirstTimePurchaseManager>.instance.isActive());
	}

	[Fact]
	public void PromotionShowsBeforeTheNextScreenToHeroesOfItsLevelsOnceADay()
	{
		ToPlanets(500, 0);
		// Heroes at level 1: below the promotion's levels.
		Assert.Empty(PromotionSceneController.GetAvailablePromotions());
		bool levelled = false;
		// Counts as done only on an error-free answer. The wait also needs the client's heroes at
		// level 2.
		Singleton<SessionManager>.instance.DebugLevelUpHeroes((error, response) => levelled = error == null);
		Assert.True(RunFramesUntil(() => levelled && Profile.heroes.Values.All(hero => hero.level == 2)), "no level 2");

		SceneTransitionManager.PushWithPromotions(SceneRegistry.GachaScene);
		WaitForScreen(SceneRegistry.PromotionScene);
		Click(SceneRegistry.PromotionScene, "nextButton");
		WaitForScreen(SceneRegistry.GachaScene);
		// Seen once: not again within its day.
		Assert.Empty(PromotionSceneController.GetAvailablePromotions());
	}

	/// <summary>
	/// A lost mission (no hero, no tower): the results screen goes to the roulette, which spins to the
	/// reward the server gave for the loss (the mission's first reward in the data model) and shows it;
	/// its continue button goes on to the experience screen.
	/// </summary>
	[Fact]
	public void TheRouletteAfterALostMissionShowsTheRewardTheServerGave()
	{
		const string missionId = "C01W01M01";
		StartServer();
		server.Account.ChangeForceSide(new UserChangeForceSideRequest { forceSide = ForceSide.LIGHT_SIDE });
		// An empty light deck sends no hero into the mission, so it is lost.
		server.Account.Profile.decks.lightSide = new string[0];
		BootToSideSelection();
		StartMission(missionId);
		// Read before the roulette pays out, so the reward can be checked as a difference.
		int creditsBefore = server.Account.Profile.currencies["softCurrency"];
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		UICamera.Click(marker);
		RunFrames(1);
		UICamera.Click(marker);
		Assert.True(RunFramesUntil(() =>
		{
			// New-enemy popups are closed as they show, so the battle can run to its results.
			if (SceneRoot(SceneRegistry.NewEnemyPopUpScene) != null && SceneRoot(SceneRegistry.NewEnemyPopUpScene).transform.Find("leftButton") != null)
			{
				Click(SceneRegistry.NewEnemyPopUpScene, "leftButton");
			}
			return EngineHost.currentScene == SceneRegistry.PostBattleResultsScene.ToString() && !SceneTransitionManager.isInTransition;
		}, 30 * 180), "the battle never ended");
		PostBattleResultsController results = UnityEngine.Object.FindObjectOfType<PostBattleResultsController>();
		Assert.True(RunFramesUntil(() => results.nextButtonAnimator.gameObject.activeInHierarchy, 30 * 10));
		UICamera.Click(results.nextButtonAnimator.gameObject);

		WaitForScreen(SceneRegistry.PostBattleRewardsRouletteScene);
		RouletteController roulette = SceneRoot(SceneRegistry.PostBattleRewardsRouletteScene).GetComponent<RouletteController>();
		Assert.False(roulette.continueButton.gameObject.activeSelf);
		Assert.True(RunFramesUntil(() => roulette.continueButton.gameObject.activeSelf, 30 * 5), "the roulette never stopped");
		RewardItem reward = ClientDataModel.current.missionRewardsDM[missionId].rewardItems[0];
		Assert.Equal(reward.rewardAmount + " credits", roulette.rewardLabel.text);
		Assert.Equal(creditsBefore + reward.rewardAmount, server.Account.Profile.currencies["softCurrency"]);
		// The client's wallet must match the server's after the reward.
		Assert.Equal(creditsBefore + reward.rewardAmount, Profile.softCurrencyAmount);

		UICamera.Click(roulette.continueButton.gameObject);
		WaitForScreen(SceneRegistry.PostBattleExperienceScene);
	}
}
