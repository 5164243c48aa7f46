using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local notifications the game leaves behind when it goes to the background: when the
/// player's energy will be full again. They are dropped when the game comes back.
/// </summary>
public static class NotificationManager
{
	/// <summary>
	/// A notification to show at fireTs (server time in milliseconds).
	/// </summary>
	public class LocalNotification
	{
		public long fireTs;
		public string message;
	}

	private static readonly List<LocalNotification> scheduled = new List<LocalNotification>();

	/// <summary>
	/// Schedules the notifications that apply now (energy refilled), replacing those scheduled before.
	/// </summary>
	public static void PushRemainingNotifications()
	{
		scheduled.Clear();
		if (ClientDataModel.current == null || Singleton<UserProfileManager>.instance.userProfile == null)
		{
			return;
		}

		UserProfile profile = Singleton<UserProfileManager>.instance.userProfile;
		int maxEnergy = ClientDataModel.current.generalConfigDM.maxAutoRefillEnergy;
		long rechargeRate = ClientDataModel.current.generalConfigDM.missionEnergyReplenishRate;
		int energy = profile.missionEnergy;
		if (rechargeRate > 0 && energy > -1 && energy < maxEnergy)
		{
			long fullTs = profile.basicUserData.lastEnergyRefilledTs + (maxEnergy - energy) * rechargeRate;
			scheduled.Add(new LocalNotification
			{
				fireTs = fullTs,
				message = Singleton<AppLocalization>.instance.Get("Notification_EnergyFull"),
			});
		}

		foreach (LocalNotification notification in scheduled)
		{
			Log.Info("Local notification scheduled at {0}: {1}", notification.fireTs, notification.message);
		}
	}

	/// <summary>
	/// Cancels every notification scheduled.
	/// </summary>
	public static void ClearAllNotifications()
	{
		scheduled.Clear();
	}
}
