using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static GameRun;

public class StoreTests : IDisposable
{
	static readonly string dataPath = Path.Combine(Path.GetTempPath(), "game-store-tests");
	readonly int port = FreePort();
	GameServer.Server server;

	/// Starts each test from an empty engine, no platform coins and billing unpaid.
	public StoreTests()
	{
		ClearEngine();
		UseDataFolder(dataPath, port);
		Mobage.SocialService.balance = 0;
		Mobage.SocialService.purchaseStatus = Mobage.CancelableAPIStatus.CancelableAPIStatusCancel;
	}

	public void Dispose()
	{
		if (server != null)
		{
			server.Dispose();
		}
		ClearEngine();
		Mobage.SocialService.balance = 0;
		Mobage.SocialService.purchaseStatus = Mobage.CancelableAPIStatus.CancelableAPIStatusCancel;
	}

	static GameObject SceneRoot(SceneRegistry scene)
	{
		return EngineHost.GetRootObjects().LastOrDefault(go => go.name == scene.ToString());
	}

	static GameObject WaitForPopup(SceneRegistry scene)
	{
		Assert.True(RunFramesUntil(() => SceneRoot(scene) != null), "no " + scene);
		RunFrames(2);
		return SceneRoot(scene);
	}

	static void WaitForScreen(SceneRegistry scene)
	{
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == scene.ToString() && !SceneTransitionManager.isInTransition && SceneRoot(scene) != null), "no " + scene);
		RunFrames(2);
	}

	/// Clicks the object at a path under a scene's root as a touch would, then runs a frame.
	static void Click(SceneRegistry scene, string path)
	{
		Transform found = SceneRoot(scene).transform.Find(path);
		Assert.True(found != null, "no " + path + " in " + scene);
		Assert.True(UICamera.Click(found.gameObject), path + " refused the click");
		EngineHost.RunFrame();
	}

	/// Plays from the splash (the server's user has ended the tutorial) to the light side's
	/// first hero and on to the planet map, with the server's wallet given before the side is chosen.
	void ToPlanets(int credits, int crystals)
	{
		server = GameServer.Server.Start(port, true);
		// The platform's coins, which the client reads as it signs in, and the server's own
		// crystals: two wallets.
		Mobage.SocialService.balance = crystals;
		SceneTable.Install();
		EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());
		WaitForScreen(SceneRegistry.SideSelectionScene);
		server.Account.GiftCrystals(crystals);
		server.Account.DebugAddCurrency("softCurrency", credits - server.Account.Profile.currencies["softCurrency"]);
		Click(SceneRegistry.SideSelectionScene, "continueLightButton");
		Assert.True(RunFramesUntil(() =>
		{
			GameObject results = SceneRoot(SceneRegistry.GachaResultsScene);
			GachaResultsController shown = results != null ? results.GetComponent<GachaResultsController>() : null;
			return shown != null && shown.heroNameLabel.text.Length > 0 && shown.continueButton.gameObject.activeInHierarchy;
		}), "no first hero");
		if (SceneRoot(SceneRegistry.PopUpScene) != null)
		{
			Click(SceneRegistry.PopUpScene, "rightButton");
		}
		UICamera.Click(SceneRoot(SceneRegistry.GachaResultsScene).GetComponent<GachaResultsController>().continueButton.gameObject);
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, () => { });
		RunFrames(10);
	}

	/// From the planet map to the hero collection and its hero store, until the light box shows.
	static GameObject OpenHeroStore()
	{
		Click(SceneRegistry.PlanetSelectionScene, "mainMenu/heroesButton");
		WaitForScreen(SceneRegistry.GachaScene);
		Click(SceneRegistry.GachaScene, "gachaStoreButton");
		WaitForPopup(SceneRegistry.GachaPopUpScene);
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.GachaPopUpScene).transform.Find("HeroBoxRow(Clone)/GACHA_LIGHT") != null), "no hero box");
		RunFrames(5);
		return SceneRoot(SceneRegistry.GachaPopUpScene).transform.Find("HeroBoxRow(Clone)/GACHA_LIGHT").gameObject;
	}

	static int HeroesOwned(string heroId)
	{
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
		WaitForPopup(SceneRegistry.PopUpScene);
		Click(SceneRegistry.PopUpScene, "rightButton");

		WaitForScreen(SceneRegistry.GachaResultsScene);
		Assert.Equal(0, server.Account.Profile.currencies["virtualCoin"]);
		Assert.Equal(500, server.Account.Profile.currencies["softCurrency"]);
		Assert.Equal(1, HeroesOwned("HD0002"));
	}

	[Fact]
	public void HeroBoxIsRefusedWhenTheCurrencyIsShortAndTheCrystalStoreIsOffered()
	{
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
		ToPlanets(500, 0);
		Singleton<IAPManager>.instance.ShowNotEnoughtHardCurrency();
		GameObject store = WaitForPopup(SceneRegistry.HardCurrencyPurchasePopUpScene);
		Assert.True(RunFramesUntil(() => store.transform.Find("OfferItem(Clone)") != null), "no crystal packs");
		Assert.Equal("USD 0.99", store.transform.Find("OfferItem(Clone)/priceLabel").GetComponent<UILabel>().text);
		Click(SceneRegistry.HardCurrencyPurchasePopUpScene, "OfferItem(Clone)/purchaseOfferButton");
		RunFrames(30);

		// The store stays open and nothing is credited, on the platform or on the server.
		Assert.NotNull(SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene));
		Assert.Equal(0, Mobage.SocialService.balance);
		Assert.Equal(0, Profile.hardCurrentyAmount);
		int crystals;
		Assert.Equal(0, server.Account.Profile.currencies.TryGetValue("virtualCoin", out crystals) ? crystals : 0);
	}

	[Fact]
	public void CreditsAreBoughtWithCrystalsAndRefusedWhenTheyAreShort()
	{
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
		Assert.True(RunFramesUntil(() => SceneRoot(SceneRegistry.HardCurrencyPurchasePopUpScene) == null), "the crystal store stayed");

		// The first (500 credits for 10 crystals), confirmed.
		Assert.True(UICamera.Click(offers[0].transform.Find("purchaseOfferButton").gameObject));
		WaitForPopup(SceneRegistry.PopUpScene);
		Click(SceneRegistry.PopUpScene, "rightButton");
		Assert.True(RunFramesUntil(() => server.Account.Profile.currencies["softCurrency"] == 1000), "no credits");
		Assert.Equal(0, server.Account.Profile.currencies["virtualCoin"]);
	}
}
