// Stand-in for the Facebook SDK's FB: initializes at once, logs a local test user in, and answers every request empty; app events are accepted and sent nowhere.
using System.Collections.Generic;
using Facebook;

public static class FB
{
	/// Facebook id and access token of the local test user.
	private const string testUserId = "100000000000001";
	private const string testAccessToken = "local-test-access-token";

	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; }
	public static string AccessToken { get; private set; }

	public static void Init(InitDelegate onInitComplete)
	{
		IsInitialized = true;
		if (onInitComplete != null)
		{
			onInitComplete();
		}
	}

	/// Logs the local test user in with whatever permissions are asked for.
	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		UserId = testUserId;
		AccessToken = testAccessToken;
		Answer(callback, "{\"is_logged_in\":true,\"user_id\":\"" + testUserId + "\",\"access_token\":\"" + testAccessToken + "\"}");
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = null;
		AccessToken = null;
	}

	/// A Graph API request: answers an empty data list.
	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		Answer(callback, "{\"data\":[]}");
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	/// An app request to chosen friends: answers with no request sent.
	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data, string title, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	/// An app request whose friends the user would pick: answers with no request sent.
	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	/// An app request without an action: answers with no request sent.
	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	private static void Answer(FacebookDelegate callback, string text)
	{
		if (callback != null)
		{
			callback(new FBResult(text));
		}
	}

	public static class AppEvents
	{
		public static void LogEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
		{
		}

		public static void LogPurchase(float logPurchase, string currency = "USD", Dictionary<string, object> parameters = null)
		{
		}
	}
}
