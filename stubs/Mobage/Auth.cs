// Stand-in for the Mobage SDK's Auth: a token is authorized with a local verifier; the login and logout notifications fire when the stand-in signs the local test user in or out.
namespace Mobage
{
	public static class Auth
	{
		public class UserLoginNotification
		{
		}

		public class UserLogoutNotification
		{
		}

		public delegate void UserLoginNotificationDelegate(UserLoginNotification notification);
		public delegate void UserLogoutNotificationDelegate(UserLogoutNotification notification);
		public delegate void authorizeToken_onCompleteCallback(SimpleAPIStatus status, Error error, string verifier);

		public static event UserLoginNotificationDelegate UserLogin;
		public static event UserLogoutNotificationDelegate UserLogout;

		/// The verifier the game server gets for the token: "verifier-" followed by the token.
		public static void authorizeToken(string token, authorizeToken_onCompleteCallback onComplete)
		{
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, "verifier-" + token);
		}

		internal static void NotifyLogin()
		{
			if (UserLogin != null)
			{
				UserLogin(new UserLoginNotification());
			}
		}

		internal static void NotifyLogout()
		{
			if (UserLogout != null)
			{
				UserLogout(new UserLogoutNotification());
			}
		}
	}
}
