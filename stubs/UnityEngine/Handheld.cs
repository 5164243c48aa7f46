// Stand-in for the engine's Handheld (device features): there is no device, so a movie plays and a
// vibration happens instantly and silently; the last calls are kept.
namespace UnityEngine
{
	public enum FullScreenMovieControlMode
	{
		Full,
		Minimal,
		CancelOnInput,
		Hidden
	}

	public static class Handheld
	{
		public static string lastMovie;
		public static int vibrations;

		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			lastMovie = path;
			return true;
		}

		public static void Vibrate()
		{
			vibrations++;
		}
	}
}
