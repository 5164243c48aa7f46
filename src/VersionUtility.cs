using System;

/// <summary>
/// Compares dotted version numbers ("1.10.2") part by part, as numbers; a missing part counts as 0.
/// </summary>
public static class VersionUtility
{
	/// <summary>
	/// Negative when a is older than b, 0 when equal, positive when newer.
	/// </summary>
	public static int CompareVersions(string a, string b)
	{
		string[] aParts = (a ?? string.Empty).Split('.');
		string[] bParts = (b ?? string.Empty).Split('.');
		int count = Math.Max(aParts.Length, bParts.Length);
		for (int i = 0; i < count; i++)
		{
			int aPart = i < aParts.Length ? Part(aParts[i]) : 0;
			int bPart = i < bParts.Length ? Part(bParts[i]) : 0;
			if (aPart != bPart)
			{
				return aPart.CompareTo(bPart);
			}
		}
		return 0;
	}

	private static int Part(string text)
	{
		int value;
		int.TryParse(text, out value);
		return value;
	}
}
