// Stand-in for the engine's SceneManager: LoadScene replaces the scene (or adds one on top) at the end of the frame, through the player's scene factory.
namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			EngineHost.RequestScene(sceneName, false);
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			EngineHost.RequestScene(sceneName, mode == LoadSceneMode.Additive);
		}
	}
}
