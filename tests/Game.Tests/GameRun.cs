using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;
using System.Linq;

/// <summary>
/// What the tests that play the game share: an empty engine to start from, data folders with the
/// game's streaming assets pointing at a server stand-in on a free port, and frames run until
/// something happens.
/// </summary>
public static class GameRun
{
	/// Empties the engine: no popups or loading waits, no scene history or move, no objects, no input held.
	public static void ClearEngine()
	{
		PopupManager.ClearAllPopUps();
		SceneTransitionManager.ClearHistory();
		// A scene move cut short by the objects' end does not hold up the next run's.
		SceneTransitionManager.isInTransition = false;
		EngineHost.sceneFactory = null;
		// Loading waits cut short by the objects' end do not block the next run's input.
		for (int id = LoadingPopupManager.ShowLoadingPopup(float.MaxValue); id > 0; id--)
		{
			LoadingPopupManager.ClearLoadingPopup(id);
		}
		foreach (GameObject go in EngineHost.GetRootObjects())
		{
			UnityEngine.Object.DestroyImmediate(go);
		}
		EngineHost.LoadScene("Empty");
		// A quit of the last run's game does not stop the player's frames (its drag's) in the next.
		EngineHost.quitRequested = false;
		Input.SetMouseButton(0, false);
		Input.SetKey(KeyCode.Escape, false);
		UICamera.StopBlockingInput();
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Makes the folder's Persistent (emptied) and StreamingAssets (the game's, with serverUrl naming
	/// the port) the engine's data paths and points the client at the port.
	/// </summary>
	public static void UseDataFolder(string dataPath, int port)
	{
		string persistentPath = Path.Combine(dataPath, "Persistent");
		string streamingAssetsPath = Path.Combine(dataPath, "StreamingAssets");
		if (Directory.Exists(persistentPath))
		{
			Directory.Delete(persistentPath, true);
		}
		Directory.CreateDirectory(persistentPath);
		CopyFolder(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), streamingAssetsPath);
		string url = "http://127.0.0.1:" + port;
		string shippedConfig = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "StreamingAssets", AppConfig.FILE_NAME));
		File.WriteAllText(Path.Combine(streamingAssetsPath, AppConfig.FILE_NAME), shippedConfig.Replace((string)LitJson.JsonMapper.ToObject(shippedConfig)["serverUrl"], url));
		EngineHost.SetDataPaths(persistentPath, streamingAssetsPath);
		// The settings are read once per process: if another test read them first (from another folder),
		// the values this test needs are set here as the file gives them.
		RuntimeHelpers.RunClassConstructor(typeof(AppConfig).TypeHandle);
		AppConfig.serverUrl = url;
		AppConfig.clientVersion = GameServer.Server.MinimumClientVersion;
	}

	public static void CopyFolder(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			string copy = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(copy));
			File.Copy(file, copy, true);
		}
	}

	public static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	public static bool RunFramesUntil(Func<bool> condition, int maxFrames = 600)
	{
		for (int i = 0; i < maxFrames && !condition(); i++)
		{
			EngineHost.RunFrame();
		}
		return condition();
	}

	public static void RunFrames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			EngineHost.RunFrame();
		}
	}

	public static UserProfile Profile
	{
		get { return Singleton<UserProfileManager>.instance.userProfile; }
	}

	/// The root of the named scene (the newest, when it is loaded twice), or null.
	public static GameObject SceneRoot(SceneRegistry scene)
	{
		return SceneRoot(scene.ToString());
	}

	/// The root of the scene of that name (the newest, when it is loaded twice), or null.
	public static GameObject SceneRoot(string scene)
	{
		return EngineHost.GetRootObjects().LastOrDefault(go => go.name == scene);
	}

	/// The component of that type on the scene's root.
	public static T Scene<T>(SceneRegistry scene) where T : Component
	{
		return SceneRoot(scene).GetComponent<T>();
	}

	/// Whether the screen is shown: loaded and no longer moving in.
	public static bool Shown(SceneRegistry scene)
	{
		return EngineHost.currentScene == scene.ToString() && !SceneTransitionManager.isInTransition && SceneRoot(scene) != null;
	}

	/// Runs frames until the screen is shown and has started.
	public static void WaitForScreen(SceneRegistry scene)
	{
		Assert.True(RunFramesUntil(() => Shown(scene)), "no " + scene);
		RunFrames(2);
	}

	/// Runs frames until the popup is up and has started; its root.
	public static GameObject WaitForPopup(SceneRegistry scene)
	{
		Assert.True(RunFramesUntil(() => SceneRoot(scene) != null), "no " + scene);
		RunFrames(2);
		return SceneRoot(scene);
	}

	/// Clicks the object as a touch would (it must take the click), then runs a frame.
	public static void Click(GameObject go)
	{
		Assert.True(UICamera.Click(go), go.name + " refused the click");
		EngineHost.RunFrame();
	}

	/// Clicks the object at a path under a scene's root.
	public static void Click(SceneRegistry scene, string path)
	{
		Click(scene.ToString(), path);
	}

	/// Clicks the object at a path under the root of the scene of that name.
	public static void Click(string scene, string path)
	{
		Transform found = SceneRoot(scene).transform.Find(path);
		Assert.True(found != null, "no " + path + " in " + scene);
		Click(found.gameObject);
	}

	/// Clicks the object at a scene path as the player's click does, then runs a frame; whether it took the click.
	public static bool Click(string path)
	{
		GameObject target = GameObject.Find(path);
		Assert.True(target != null, "nothing at " + path);
		bool clicked = UICamera.Click(target);
		RunFrames(1);
		return clicked;
	}

	/// Clicks the popup's right (OK) button once it is up.
	public static void ConfirmPopup(SceneRegistry scene)
	{
		WaitForPopup(scene);
		Click(scene, "rightButton");
	}

	/// Empties the device's key-value stores (kept in memory for the whole process), as on a new device.
	public static void ClearStorages()
	{
		foreach (KeyValueStorage.Storage storage in Enum.GetValues(typeof(KeyValueStorage.Storage)))
		{
			KeyValueStorage.Instance(storage).RemoveAllKeys();
		}
	}

	/// Goes to the planet map and clicks a button of its main menu.
	public static void ClickMainMenu(string button)
	{
		SceneTransitionManager.PushToScene(SceneRegistry.PlanetSelectionScene);
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
		Click(SceneRegistry.PlanetSelectionScene, "mainMenu/" + button);
	}

	/// Waits for the side's first hero to be shown, with the welcome of the post-tutorial (the first
	/// time the game runs), which is confirmed.
	public static void SeeFirstHero()
	{
		Assert.True(RunFramesUntil(() =>
		{
			GameObject results = SceneRoot(SceneRegistry.GachaResultsScene);
			GachaResultsController shown = results != null ? results.GetComponent<GachaResultsController>() : null;
			return shown != null && shown.heroNameLabel.text.Length > 0 && shown.continueButton.gameObject.activeInHierarchy;
		}), "the first hero was never shown");
		if (SceneRoot(SceneRegistry.PopUpScene) != null)
		{
			Click(SceneRegistry.PopUpScene, "rightButton");
		}
	}

	/// Picks the light side at side selection, sees its first hero and goes on to the planet map.
	public static void PickLightSideAndGoToPlanets()
	{
		Click(SceneRegistry.SideSelectionScene, "continueLightButton");
		SeeFirstHero();
		Click(Scene<GachaResultsController>(SceneRegistry.GachaResultsScene).continueButton.gameObject);
		WaitForScreen(SceneRegistry.PlanetSelectionScene);
	}

	/// Where the menu of a buildable spot (or of its tower) holds its buttons.
	public const string SpotMenu = "Game/Managers/BuildableSpotDisplay(Clone)/Transformer/";

	/// Has the server begin the mission at the difficulty with the profile's deck, as the pre-battle screen's start does.
	public static void BeginMission(string missionId, int difficulty)
	{
		bool begun = false;
		Singleton<SessionManager>.instance.BeginMission(missionId, Profile.currentDeck.Keys.ToList(), difficulty, new List<string>(), response => begun = true);
		Assert.True(RunFramesUntil(() => begun), "the server never began the mission");
	}

	/// Begins the mission on the server and opens its battle as the pre-battle screen's start does, until
	/// the battle waits for its first wave to be called.
	public static void StartMission(string missionId)
	{
		BeginMission(missionId, 1);
		SceneTransitionManager.PushToScene(SceneRegistry.SwtdGame, new MiniGameSceneController.Model
		{
			missionId = missionId,
			difficulty = 1,
			towerLevel = 1,
			selectedPassiveItems = new List<string>(),
			missionUid = Profile.basicUserData._id + missionId,
		});
		WaitForBattle();
	}

	/// Runs frames until the mission scene is shown and its battle waits for its first wave to be called.
	public static void WaitForBattle()
	{
		Assert.True(RunFramesUntil(() => EngineHost.currentScene == SceneRegistry.SwtdGame.ToString() && WaveMarkerUI.instance != null
			&& WaveMarkerUI.instance.waveMarkers.Count > 0 && !SceneTransitionManager.isInTransition, 900), "the battle never started");
	}

	/// Calls the first wave: a click on its marker shows the wave, a second one calls it.
	public static void CallFirstWave()
	{
		GameObject marker = WaveMarkerUI.instance.waveMarkers[0].gameObject;
		Click(marker);
		Click(marker);
	}

	/// Closes the card the battle shows for an enemy the player meets for the first time, if it shows.
	public static void CloseNewEnemyCard()
	{
		GameObject card = GameObject.Find("NewEnemyPopUpScene/leftButton");
		if (card != null)
		{
			UICamera.Click(card);
		}
	}

	/// The buildable spot of that name on the mission's map.
	public static BuildableSpot Spot(string name)
	{
		return MissionController.instance.map.GetBuildableSpot(name);
	}

	/// Builds the range tower on the spot from its menu's buttons, until the spot holds it.
	public static void BuildRangeTower(string spotName)
	{
		BuildableSpot spot = Spot(spotName);
		spot.OnTap();
		RunFrames(1);
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)"));
		Assert.True(Click(SpotMenu + "TL/BuildButton(Clone)/ConfirmButton(Clone)"));
		Assert.True(RunFramesUntil(() => spot.isOccupied, 60));
	}

	/// A touch where the battle's camera shows the map point: pressed one frame, released the next.
	public static void TapMap(Vector3 mapPoint)
	{
		Program.Tap(Director.instance.miniGameCamera.WorldToScreenPoint(mapPoint));
	}
}

/// <summary>
/// A test class that plays the game: each test starts from an empty engine, with the data folder of that name
/// (see GameRun.UseDataFolder) and a free port for the server stand-in it starts, which goes with the test.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly int port = GameRun.FreePort();
	protected GameServer.Server server;

	protected GameTest(string folder)
	{
		GameRun.ClearEngine();
		GameRun.UseDataFolder(Path.Combine(Path.GetTempPath(), folder), port);
	}

	public virtual void Dispose()
	{
		if (server != null)
		{
			server.Dispose();
		}
		GameRun.ClearEngine();
	}

	/// Starts the server stand-in on the test's port, its user past the tutorial or new.
	protected void StartServer(bool tutorialDone = true)
	{
		server = GameServer.Server.Start(port, tutorialDone);
	}

	/// Installs the scene table and loads the splash scene, as the game's start does.
	protected static void LoadSplash()
	{
		SceneTable.Install();
		EngineHost.LoadScene(SceneRegistry.SplashScene.ToString());
	}

	/// Plays the game from the splash scene until side selection is shown.
	protected static void BootToSideSelection()
	{
		LoadSplash();
		GameRun.WaitForScreen(SceneRegistry.SideSelectionScene);
	}
}
