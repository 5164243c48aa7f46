using System;

/// <summary>
/// Time in milliseconds since 1970-01-01 UTC, on the server's clock: each server response gives its
/// time, and the difference to the device's clock is kept to correct the device's time.
/// </summary>
public static class TimeUtility
{
	public const long MSEC_IN_SEC = 1000;

	private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>Server time minus device time, in milliseconds.</summary>
	private static long serverOffset;

	/// <summary>The server's time now.</summary>
	public static long ServerTs
	{
		get { return DateTimeToMilliseconds(DateTime.UtcNow) + serverOffset; }
	}

	/// <summary>
	/// Takes the time the server sent (milliseconds since 1970 UTC) as its time now.
	/// </summary>
	public static void SetServerTime(long serverTime)
	{
		serverOffset = serverTime - DateTimeToMilliseconds(DateTime.UtcNow);
	}

	public static long DateTimeToMilliseconds(DateTime dateTime)
	{
		return (long)(dateTime.ToUniversalTime() - Epoch).TotalMilliseconds;
	}
}
