// Stand-in for the push-notification SDK: calls are accepted; nothing is sent.
public static class OtherLevelsSDK
{
	public static void SetTrackingID(string trackingID)
	{
	}
}
