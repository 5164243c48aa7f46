// Stand-in for the engine's Screen: a fixed landscape phone screen size and the sleep setting.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width
		{
			get { return 1136; }
		}

		public static int height
		{
			get { return 640; }
		}

		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}
}
