using UnityEngine;

/// <summary>
/// The player's choice of high-end visual effects, kept in PlayerPrefs. Devices start with it on.
/// </summary>
public class VfxManager : Singleton<VfxManager>
{
	private const string KEY = "VfxManager.HighEndGraphics";

	public bool IsHighEndGraphicsEnabled
	{
		get { return PlayerPrefs.GetInt(KEY, 1) != 0; }
		set { PlayerPrefs.SetInt(KEY, value ? 1 : 0); }
	}
}
