// Stand-in for the engine's LoadSceneMode: a scene replaces the current one, or is added on top of it.
namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}
}
