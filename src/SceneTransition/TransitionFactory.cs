using UnityEngine;

namespace SceneTransition
{
	/// <summary>
	/// Creates the screen covers, each on its own object under the factory (kept across scenes),
	/// starting hidden.
	/// </summary>
	public class TransitionFactory : Singleton<TransitionFactory>
	{
		public ColorTransition CreateColorTransition()
		{
			return Create<ColorTransition>("ColorTransition");
		}

		public ScreenShotTransition CreateScreenShotTransition()
		{
			return Create<ScreenShotTransition>("ScreenShotTransition");
		}

		private T Create<T>(string objectName) where T : Transition
		{
			GameObject cover = new GameObject(objectName);
			cover.transform.parent = transform;
			T transition = cover.AddComponent<T>();
			transition.InitFadeOut();
			return transition;
		}
	}
}
