using System;

/// <summary>
/// Enum values from their names. Only a member's own name counts (a number, or a name of no
/// member, fails).
/// </summary>
public static class ParseUtility
{
	/// <summary>
	/// The member of enumType named value, or null.
	/// </summary>
	public static Enum ParseEnum(Type enumType, string value)
	{
		if (string.IsNullOrEmpty(value) || !Enum.IsDefined(enumType, value))
		{
			return null;
		}
		return (Enum)Enum.Parse(enumType, value);
	}

	/// <summary>
	/// The member of T named value; when there is none, logs an error naming context and gives T's default.
	/// </summary>
	public static T ParseEnum<T>(string value, string context) where T : struct
	{
		T result = default(T);
		if (!TryParseEnum(value, ref result))
		{
			Log.Error("{0}: '{1}' is not a {2}", context, value, typeof(T).Name);
		}
		return result;
	}

	/// <summary>
	/// Sets result to the member of T named value and returns true, or leaves it and returns false.
	/// </summary>
	public static bool TryParseEnum<T>(string value, ref T result) where T : struct
	{
		Enum parsed = ParseEnum(typeof(T), value);
		if (parsed == null)
		{
			return false;
		}
		result = (T)(object)parsed;
		return true;
	}
}
