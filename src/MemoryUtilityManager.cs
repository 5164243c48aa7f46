using System;

/// <summary>
/// Frees the memory the previous screen left behind once each scene change is over.
/// </summary>
public class MemoryUtilityManager : Singleton<MemoryUtilityManager>
{
	private void Awake()
	{
		SceneTransitionManager.TransitionInDone += FreeMemory;
	}

	private void OnDestroy()
	{
		SceneTransitionManager.TransitionInDone -= FreeMemory;
	}

	private void FreeMemory()
	{
		long before = GC.GetTotalMemory(false);
		GC.Collect();
		Log.Debug("MemoryUtilityManager: {0} KB in use after scene change (was {1} KB)", GC.GetTotalMemory(true) / 1024, before / 1024);
	}
}
