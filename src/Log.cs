using UnityEngine;

/// <summary>
/// The game's logging front: formats the message (string.Format when arguments are given) and
/// writes it through the engine's Debug log, optionally with the object it concerns.
/// </summary>
public static class Log
{
	public static void Debug(string format, params object[] args)
	{
		UnityEngine.Debug.Log(Format(format, args));
	}

	public static void Debug(Object context, string format, params object[] args)
	{
		UnityEngine.Debug.Log(Format(format, args), context);
	}

	public static void Info(string format, params object[] args)
	{
		UnityEngine.Debug.Log(Format(format, args));
	}

	public static void Warning(string format, params object[] args)
	{
		UnityEngine.Debug.LogWarning(Format(format, args));
	}

	public static void Warning(Object context, string format, params object[] args)
	{
		UnityEngine.Debug.LogWarning(Format(format, args), context);
	}

	public static void Error(string format, params object[] args)
	{
		UnityEngine.Debug.LogError(Format(format, args));
	}

	public static void Error(Object context, string format, params object[] args)
	{
		UnityEngine.Debug.LogError(Format(format, args), context);
	}

	private static string Format(string format, object[] args)
	{
		if (args == null || args.Length == 0)
		{
			return format;
		}
		return string.Format(format, args);
	}
}
