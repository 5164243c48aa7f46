using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// The client's settings for this build: version and build stamps, the platform it runs on, the
/// game server's address and the sign-in service's keys, and the debug switches. They are read once,
/// on first use, from AppConfig.json in the streaming assets folder (a JSON object with these names
/// as keys); a setting missing from the file keeps its default.
/// </summary>
public static class AppConfig
{
	public const string FILE_NAME = "AppConfig.json";

	public static string clientVersion = "0.0.0";
	public static string buildDate = string.Empty;
	public static string buildHash = string.Empty;
	public static string specName = string.Empty;

	/// <summary>Platform name, as ClientOS spells it.</summary>
	public static string clientOS = ClientOS.android.ToString();

	/// <summary>Base address of the game server; request endpoints are appended to it.</summary>
	public static string serverUrl = string.Empty;
	public static int networkRetries = 3;

	public static string mobageServerEnvironment = string.Empty;
	public static string appId = string.Empty;
	public static string oauthKey = string.Empty;
	public static string oauthKeySecret = string.Empty;

	public static bool verboseErrors;
	public static bool traceAnalytics;
	public static bool skipTutorial;
	public static bool showDebugButton;
	public static bool enableFPS;

	static AppConfig()
	{
		string path = Path.Combine(Application.streamingAssetsPath ?? string.Empty, FILE_NAME);
		if (!File.Exists(path))
		{
			Log.Error("AppConfig: settings file not found: {0}", path);
			return;
		}

		JsonData settings = JsonMapper.ToObject(File.ReadAllText(path));
		clientVersion = ReadString(settings, "clientVersion", clientVersion);
		buildDate = ReadString(settings, "buildDate", buildDate);
		buildHash = ReadString(settings, "buildHash", buildHash);
		specName = ReadString(settings, "specName", specName);
		clientOS = ReadString(settings, "clientOS", clientOS);
		serverUrl = ReadString(settings, "serverUrl", serverUrl);
		networkRetries = ReadInt(settings, "networkRetries", networkRetries);
		mobageServerEnvironment = ReadString(settings, "mobageServerEnvironment", mobageServerEnvironment);
		appId = ReadString(settings, "appId", appId);
		oauthKey = ReadString(settings, "oauthKey", oauthKey);
		oauthKeySecret = ReadString(settings, "oauthKeySecret", oauthKeySecret);
		verboseErrors = ReadBool(settings, "verboseErrors", verboseErrors);
		traceAnalytics = ReadBool(settings, "traceAnalytics", traceAnalytics);
		skipTutorial = ReadBool(settings, "skipTutorial", skipTutorial);
		showDebugButton = ReadBool(settings, "showDebugButton", showDebugButton);
		enableFPS = ReadBool(settings, "enableFPS", enableFPS);
	}

	private static string ReadString(JsonData settings, string key, string fallback)
	{
		return settings.ContainsKey(key) && settings[key] != null ? (string)settings[key] : fallback;
	}

	private static int ReadInt(JsonData settings, string key, int fallback)
	{
		return settings.ContainsKey(key) && settings[key] != null ? (int)settings[key] : fallback;
	}

	private static bool ReadBool(JsonData settings, string key, bool fallback)
	{
		return settings.ContainsKey(key) && settings[key] != null ? (bool)settings[key] : fallback;
	}
}
