using System;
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
		File.WriteAllText(Path.Combine(streamingAssetsPath, AppConfig.FILE_NAME), shippedConfig.Replace("http://127.0.0.1:8740", url));
		EngineHost.SetDataPaths(persistentPath, streamingAssetsPath);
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
		return EngineHost.GetRootObjects().LastOrDefault(go => go.name == scene.ToString());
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
		Transform found = SceneRoot(scene).transform.Find(path);
		Assert.True(found != null, "no " + path + " in " + scene);
		Click(found.gameObject);
	}
}
