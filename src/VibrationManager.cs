using UnityEngine;

/// <summary>
/// Makes the device vibrate, if the player allows it (a choice kept in PlayerPrefs, on at first).
/// </summary>
public class VibrationManager : Singleton<VibrationManager>
{
	private const string KEY = "VibrationManager.Enabled";

	public bool IsEnabled
	{
		get { return PlayerPrefs.GetInt(KEY, 1) != 0; }
		set { PlayerPrefs.SetInt(KEY, value ? 1 : 0); }
	}

	public void Vibrate()
	{
		if (IsEnabled)
		{
			Handheld.Vibrate();
		}
	}
}
