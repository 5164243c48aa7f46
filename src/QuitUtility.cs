using UnityEngine;

/// <summary>
/// Closes the game.
/// </summary>
public static class QuitUtility
{
	public static void Quit()
	{
		Log.Info("Quitting application");
		Application.Quit();
	}
}
