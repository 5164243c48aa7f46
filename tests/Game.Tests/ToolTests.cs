/*
 * Drives the game's debug and tool scenes through the shared run helpers and checks their effects
 * on the test server's account or on scene objects. Most tests start the server, boot to side
 * selection, then open a tool scene. The debug menu test goes further, reaching it through the
 * planet map's settings popup and tapping rows by title. Static AppConfig flags and Console.Out
 * are switched inside tests and must be put back. The engine is shared, so anything left switched
 * carries into the tests that run after.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using static GameRun;

public class ToolTests : GameTest
{
	public ToolTests() : base("game-tool-tests")
	{
	}

	public override void Dispose()
	{
		// The flags are static, so they are reset here; otherwise the debug button and analytics
		// tracing would stay on for later tests on the shared engine.
		AppConfig.showDebugButton = false;
		AppConfig.traceAnalytics = false;
		base.Dispose();
	}

	/// Plays the game from the splash scene (the server's user has ended the tutorial) until it is
	/// online at side selection.
	void Boot()
	{
		// The server must exist before booting, since the boot only ends once the game is online
		// at side selection.
		StartServer();
		BootToSideSelection();
	}

	/// Boots, picks the light side, sees its first hero and reaches the planet map.
	void ToPlanets()
	{
		Boot();
		PickLightSideAndGoToPlanets();
	}

	/// Taps the debug menu's row of that title (scrolling the list to it when it is out of view) and
	/// runs frames until the status shows the text.
	static void DebugRow(DebugController menu, string title, string status)
	{
		// The list only holds objects for the rows near its view, so a title further down has no
		// DebugItem until the list is scrolled to it.
		DebugItem row = SceneRoot("DebugScene").GetComponentsInChildren<DebugItem>().FirstOrDefault(r => r.titleLabel.text == title);
		// Scrolls to items 0, 5, 10, … 35, eight tries of three frames each, stopping at the first
		// match; a title not found by then fails the assert below.
		for (int i = 0; row == null && i < 40; i += 5)
		{
			menu.table.GotoListItem(i);
			RunFrames(3);
			row = SceneRoot("DebugScene").GetComponentsInChildren<DebugItem>().FirstOrDefault(r => r.titleLabel.text == title);
		}
		Assert.True(row != null, "no row " + title);
		Click(row.gameObject);
		// Allows up to 120 frames for the server round trip, and reports the status actually shown
		// if it never matches.
		Assert.True(RunFramesUntil(() => menu.statusLabel.text == status, 120), title + ": " + menu.statusLabel.text);
	}

	[Fact]
	public void DebugMenuOpensFromTheSettingsAndItsItemsChangeTheProfile()
	{
		// Set before booting so the settings popup offers the debug button tapped below.
		AppConfig.showDebugButton = true;
		ToPlanets();
		Click("PlanetSelectionScene", "mainMenu/settingsButton");
		Assert.True(RunFramesUntil(() => SceneRoot("SettingsPopUpScene") != null));
		RunFrames(2);
		Click("SettingsPopUpScene", "debugButton");
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == "DebugScene" && SceneRoot("DebugScene").GetComponentsInChildren<DebugItem>().Length > 0));
		DebugController menu = SceneRoot("DebugScene").GetComponent<DebugController>();
		UserProfile profile = server.Account.Profile;

		// Each "before" value is read just ahead of its row, so each assertion checks only that
		// row's change.
		long soft = profile.currencies["softCurrency"];
		DebugRow(menu, "Give SoftCurrency", "Soft Currency ready!");
		Assert.Equal(soft + 10000, server.Account.Profile.currencies["softCurrency"]);
		DebugRow(menu, "Give Energy", "Energy refilled!");
		Assert.True(server.Account.Profile.currencies["playingEnergy"] >= ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy);
		DebugRow(menu, "Give All Heroes", "All heroes done!");
		Assert.True(server.Account.Profile.heroes.Count > 1);
		DebugRow(menu, "Level up heroes", "All heroes leveled up!");
		Assert.All(server.Account.Profile.heroes.Values, h => Assert.Equal(2, h.level));
		DebugRow(menu, "Level down heroes", "All heroes leveled down!");
		Assert.All(server.Account.Profile.heroes.Values, h => Assert.Equal(1, h.level));
		DebugRow(menu, "Fully evolve heroes", "All heroes fully evolved!");
		Assert.Contains(server.Account.Profile.heroes.Values, h => h.upgradeLevel > 0);
		DebugRow(menu, "Give All Consumables", "Consumables ready!");
		Assert.All(ClientDataModel.current.consumablesDM.Keys, id => Assert.True(server.Account.Profile.currencies[id] >= 5));
		DebugRow(menu, "Add all enemies", "All enemies are seen!!");
		Assert.Equal(ClientDataModel.current.enemiesDM.Count, server.Account.Profile.enemiesCollection.Length);
		int slots = profile.basicUserData.heroSlots;
		DebugRow(menu, "Unlock Hero Slot", "Hero slot unlocked!");
		// Slots never pass 3: from 2 a tap gives 3, and from 3 they stay at 3.
		Assert.Equal(Math.Min(3, slots + 1), server.Account.Profile.basicUserData.heroSlots);
		DebugRow(menu, "Unlock All Missions", "Missions unlocked!");
		Assert.NotEmpty(server.Account.Profile.missions);
		DebugRow(menu, "Give All Rellics", "Relics ready!");
		Assert.NotEmpty(server.Account.Profile.relics);
		int rank = profile.basicUserData.rankPoints;
		// The points raise the rank, and the game reports the rank before and after.
		AppConfig.traceAnalytics = true;
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(TextWriter.Synchronized(log));
		DebugRow(menu, "Give 1000 rank poins", "1000 Rank points added!");
		Console.SetOut(console);
		Assert.Equal(rank + 1000, server.Account.Profile.basicUserData.rankPoints);
		// Expects the rank-up event's JSON to start with the ranks worked out for the points
		// before and after, so the 1000 points must have crossed into a computed rank.
		Assert.Contains("USERRANKUP {\"levelBefore\":" + AchievementUtils.UserRank(rank) + ",\"levelAfter\":" + AchievementUtils.UserRank(rank + 1000) + ",", log.ToString());
		DebugRow(menu, "Give 100 ASC", "Received 100 ASC!");
		int towerLevel = profile.towers[ForceSide.LIGHT_SIDE].level;
		DebugRow(menu, "Increase tower level", "Tower upgraded 1 level!");
		Assert.Equal(towerLevel + 1, server.Account.Profile.towers[ForceSide.LIGHT_SIDE].level);
		// The toggles only switch the game's debug flags.
		DebugRow(menu, "Use Heroes Alternate Controls", "USING ALTERNATE CONTROLS");
		Assert.True(DebugController.USE_CHAMPIONS_ALTERNATE_CONTROLS);
		// The same row toggles, so a second tap turns the flag back off, leaving the static flag
		// as it was.
		DebugRow(menu, "Use Heroes Alternate Controls", "USING REGULAR CONTROLS");
		Assert.False(DebugController.USE_CHAMPIONS_ALTERNATE_CONTROLS);
	}

	[Fact]
	public void DebugMenuDragScrollsItsRowsBeyondTheViewIn()
	{
		Boot();
		EngineHost.LoadScene(SceneRegistry.DebugScene.ToString());
		Func<string, DebugItem> row = title => SceneRoot("DebugScene").GetComponentsInChildren<DebugItem>().FirstOrDefault(r => r.titleLabel.text == title);
		Assert.True(RunFramesUntil(() => row("Give SoftCurrency") != null));
		DebugController menu = SceneRoot("DebugScene").GetComponent<DebugController>();
		// The list holds the rows of its view (ten rows of 64 pixels) and the next two: the 15th has no row.
		Assert.Null(row("Give 1000 rank poins"));
		// A finger drawn 256 pixels up from the first row scrolls four rows in.
		Assert.True(Program.Drag(row("Give SoftCurrency").gameObject, new Vector2(0f, 256f)));
		Assert.Equal(-9f, menu.table.GetPosition(), 3);
		int rank = server.Account.Profile.basicUserData.rankPoints;
		// After four rows scrolled in, the list spans rows 5 to 16, so the 15th row now has an
		// object to click.
		Click(row("Give 1000 rank poins").gameObject);
		Assert.True(RunFramesUntil(() => menu.statusLabel.text == "1000 Rank points added!", 120));
		Assert.Equal(rank + 1000, server.Account.Profile.basicUserData.rankPoints);
	}

	[Fact]
	public void ListTestSceneFillsItsListOnceOnline()
	{
		Boot();
		EngineHost.LoadScene(ToolScenes.ListTestScene);
		RunFrames(5);
		// Once online, the scene's list shows 8 item objects.
		Assert.Equal(8, SceneRoot(ToolScenes.ListTestScene).GetComponentsInChildren<TestItemController>().Length);
		// A row's tap reaches its collider's object, whose OnMouseDown logs it.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		// The captured text is trimmed before comparing, so the tap must log exactly one
		// "OnMouseDown" line and nothing else.
		Console.SetOut(log);
		Click(ToolScenes.ListTestScene, "TestItem(Clone)");
		Console.SetOut(console);
		Assert.Equal("OnMouseDown", log.ToString().Trim());
		Click(ToolScenes.ListTestScene, "listTestButton");
		RunFrames(5);
	}

	[Fact]
	public void ParticleTesterSpawnsItsCharacterAndTemplates()
	{
		Boot();
		EngineHost.LoadScene(ToolScenes.ParticleTesterScene);
		Transform heroes = null;
		// The predicate stores the container it found, so the hero is read from the same transform
		// once the wait ends.
		Assert.True(RunFramesUntil(() =>
		{
			GameObject container = GameObject.Find("Game/Entities/Heroes");
			heroes = container != null ? container.transform : null;
			return heroes != null && heroes.childCount > 0 && GameObject.Find("TestEnemy") != null;
		}));
		HeroEntity hero = heroes.GetChild(0).GetComponent<HeroEntity>();
		Assert.Equal("HD0001", hero.heroInstance.heroId);
		// The spawned hero must aim at the scene's TestEnemy object.
		Assert.Same(GameObject.Find("TestEnemy").GetComponent<TestEnemyEntity>(), hero.targetCharacter);

		Click(ToolScenes.ParticleTesterScene, "createParticleButton");
		RunFrames(2);
		Transform template = hero.entityPrefabBehaviour.particlesContainer.Find("NewParticleTemplate/Transformer");
		Assert.NotNull(template);
		Click(ToolScenes.ParticleTesterScene, "addLayerButton");
		// The template starts with three layers, and the new layer is appended as the last child.
		Assert.Equal(new[] { "TopLayer", "MiddleLayer", "BottomLayer", "NewLayer" }, Enumerable.Range(0, template.childCount).Select(i => template.GetChild(i).name));
		Click(ToolScenes.ParticleTesterScene, "deathButton");
		RunFrames(30);
		// Thirty frames are allowed for the hero's hit points to fall to zero or below.
		Assert.True(hero.currentHp <= 0);
	}

	[Fact]
	public void ConeTestSceneWorksOutItsConeEachFrame()
	{
		// No server and no boot here: the scene table is installed and the scene is loaded
		// directly.
		SceneTable.Install();
		EngineHost.LoadScene(ToolScenes.ConeTestScene);
		RunFrames(2);
		ConeTestSceneController cone = SceneRoot(ToolScenes.ConeTestScene).GetComponent<ConeTestSceneController>();
		// The private field p1 is read by reflection, so renaming it breaks this test.
		Vector3 p1 = (Vector3)typeof(ConeTestSceneController).GetField("p1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(cone);
		// 3 m from the centre, 15 degrees off the line to the target.
		Assert.Equal(3f, p1.magnitude, 3);
		// With 3 m at 15 degrees, z is 3 × cos 15° ≈ 2.898, checked to three decimal places.
		Assert.Equal(3f * Mathf.Cos(15f * Mathf.Deg2Rad), p1.z, 3);
	}
}
