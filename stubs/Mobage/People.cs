// Stand-in for the Mobage SDK's People: the current user is the local test user.
namespace Mobage
{
	public static class People
	{
		public delegate void getCurrentUser_onCompleteCallback(SimpleAPIStatus status, Error error, User user);

		public static void getCurrentUser(getCurrentUser_onCompleteCallback onComplete)
		{
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, new User());
		}
	}
}
