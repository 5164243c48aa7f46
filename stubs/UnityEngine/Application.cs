// Stand-in for the engine's Application: the data folders the player sets, a genuine build that is playing, OpenURL that only logs, and Quit that tells the player to stop.
namespace UnityEngine
{
	public static class Application
	{
		public static string persistentDataPath { get; internal set; } = "";

		public static string streamingAssetsPath { get; internal set; } = "";

		public static bool isPlaying
		{
			get { return true; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}

		public static bool genuine
		{
			get { return true; }
		}

		public static bool genuineCheckAvailable
		{
			get { return false; }
		}

		public static int targetFrameRate { get; set; } = -1;

		/// Asks the player to stop (EngineHost.quitRequested); the frames so far stand.
		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineHost.quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}
}
