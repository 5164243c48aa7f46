// Stand-in for the engine's Time: game time advances by the player's fixed step each frame, scaled by timeScale.
namespace UnityEngine
{
	public static class Time
	{
		/// Seconds of game time since the start.
		public static float time { get; private set; }

		/// Seconds of game time the current frame advanced.
		public static float deltaTime { get; private set; }

		/// Seconds since the start, whatever timeScale is.
		public static float realtimeSinceStartup { get; private set; }

		public static float timeScale = 1f;

		public static float fixedDeltaTime = 0.02f;

		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			realtimeSinceStartup += step;
		}
	}
}
