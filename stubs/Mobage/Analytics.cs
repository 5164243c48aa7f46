// Stand-in for the Mobage SDK's analytics: events are accepted and sent nowhere.
namespace Mobage
{
	public static class Analytics
	{
		public static void reportGameEvent(string eventId, string payload, string playerState)
		{
		}

		public static void reportErrorEvent(string payload)
		{
		}
	}
}
