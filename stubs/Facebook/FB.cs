// Stand-in for the Facebook SDK's FB: initializes at once, logs a local test user in, answers the Graph requests about that user (profile, permissions, friends who use the app) and sends app requests to the friends named; app events are accepted and sent nowhere.
using System;
using System.Collections.Generic;
using System.Linq;
using Facebook;

public static class FB
{
	/// Facebook id and access token of the local test user.
	private const string testUserId = "100000000000001";
	private const string testAccessToken = "local-test-access-token";

	/// The local test user's profile, as a Graph request for the user answers it.
	private const string testUserProfile = "{\"id\":\"" + testUserId + "\",\"name\":\"Local Test User\",\"gender\":\"female\",\"age_range\":{\"min\":18,\"max\":20}}";

	/// The local test user's friends who use the app: Facebook id and name.
	private static readonly string[,] testFriends =
	{
		{ "100000000000002", "Ana Test" },
		{ "100000000000003", "Ben Test" },
		{ "100000000000004", "Cleo Test" },
	};

	/// The permissions the user granted at login.
	private static readonly List<string> granted = new List<string>();

	private static int requestCount;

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

	/// Logs the local test user in, granting the permissions asked for (a comma-separated scope).
	public static void Login(string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		UserId = testUserId;
		AccessToken = testAccessToken;
		foreach (string permission in (scope ?? string.Empty).Split(','))
		{
			if (permission.Trim().Length > 0 && !granted.Contains(permission.Trim()))
			{
				granted.Add(permission.Trim());
			}
		}
		Answer(callback, "{\"is_logged_in\":true,\"user_id\":\"" + testUserId + "\",\"access_token\":\"" + testAccessToken + "\"}");
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		UserId = null;
		AccessToken = null;
		granted.Clear();
	}

	/// A Graph API request about the local test user (with its access token in the query, or logged in):
	/// "me" answers the profile, "me/permissions" the permissions granted at login, "me/friends" the
	/// friends who use the app; any other path an empty data list. Another token is refused.
	public static void API(string query, HttpMethod method, FacebookDelegate callback)
	{
		string path = query.Split('?')[0].Trim('/');
		string token = Parameter(query, "access_token");
		if (token != null ? token != testAccessToken : !IsLoggedIn)
		{
			Answer(callback, string.Empty, "Invalid OAuth access token.");
			return;
		}
		switch (path)
		{
			case "me":
				Answer(callback, testUserProfile);
				break;
			case "me/permissions":
				Answer(callback, "{\"data\":[" + string.Join(",", granted.Select(p => "{\"permission\":\"" + p + "\",\"status\":\"granted\"}")) + "]}");
				break;
			case "me/friends":
				List<string> friends = new List<string>();
				for (int i = 0; i < testFriends.GetLength(0); i++)
				{
					friends.Add("{\"id\":\"" + testFriends[i, 0] + "\",\"name\":\"" + testFriends[i, 1] + "\"}");
				}
				Answer(callback, "{\"data\":[" + string.Join(",", friends) + "]}");
				break;
			default:
				Answer(callback, "{\"data\":[]}");
				break;
		}
	}

	/// The value of a query parameter, or null.
	private static string Parameter(string query, string name)
	{
		int start = query.IndexOf('?');
		if (start < 0)
		{
			return null;
		}
		foreach (string pair in query.Substring(start + 1).Split('&'))
		{
			string[] parts = pair.Split(new[] { '=' }, 2);
			if (parts.Length == 2 && parts[0] == name)
			{
				return Uri.UnescapeDataString(parts[1]);
			}
		}
		return null;
	}

	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture, string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	/// An app request to chosen friends: sent to them, answering its request id and the friends.
	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data, string title, FacebookDelegate callback)
	{
		SendTo(to, callback);
	}

	/// An app request whose friends the user would pick: answers with no request sent.
	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		Answer(callback, "{}");
	}

	/// An app request without an action: sent to the friends named, or, with none named (the user would
	/// pick), answers with no request sent.
	public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, string data, string title, FacebookDelegate callback)
	{
		SendTo(to, callback);
	}

	private static void SendTo(string[] to, FacebookDelegate callback)
	{
		if (to == null || to.Length == 0)
		{
			Answer(callback, "{}");
			return;
		}
		requestCount++;
		Answer(callback, "{\"request\":\"" + (1000000000000000L + requestCount) + "\",\"to\":[" + string.Join(",", to.Select(id => "\"" + id + "\"")) + "]}");
	}

	private static void Answer(FacebookDelegate callback, string text, string error = null)
	{
		if (callback != null)
		{
			callback(new FBResult(text, error));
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
