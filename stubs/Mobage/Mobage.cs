// Stand-in for the Mobage SDK's Mobage class: initialization is accepted; the platform's own UI never shows, so its visibility notification never fires.
namespace Mobage
{
	public static class Mobage
	{
		public class MobageUIVisibleNotification
		{
			public bool visible;
		}

		public delegate void MobageUIVisibleNotificationDelegate(MobageUIVisibleNotification notification);

		/// Raised when the platform UI shows or hides; the stand-in has no such UI.
		public static event MobageUIVisibleNotificationDelegate MobageUIVisible
		{
			add { }
			remove { }
		}

		public static void initializeMobageWithStandardParameters(string serverEnvironment, string appId, string version, string consumerKey, string consumerSecret)
		{
		}
	}
}
