// Stand-in for the engine's SystemInfo: describes the machine the player runs on.
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public static class SystemInfo
	{
		public static string operatingSystem
		{
			get { return RuntimeInformation.OSDescription; }
		}

		public static string deviceModel
		{
			get { return "Desktop"; }
		}
	}
}
