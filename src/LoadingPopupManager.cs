using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The loading popup: shown while at least one wait asked for it is going on (each ShowLoadingPopup
/// gives an id that ClearLoadingPopup gives back), so overlapping waits share one popup. Its look is
/// the union of what the waits asked for. A wait with a delay only shows the popup if it lasts that
/// long; input is blocked from the start. The popup is a scene (LoadingPopUpScene) loaded on top and
/// kept across scene loads, so a loading popup shown with a fade can cover a scene change.
/// </summary>
public static class LoadingPopupManager
{
	/// <summary>True between ShowLoadingPopUpWithFadeIn and the matching close.</summary>
	public static bool playingLoadingPopUpWithFade;

	private static readonly Dictionary<int, LoadingParams> requests = new Dictionary<int, LoadingParams>();
	private static int lastId;
	private static bool sceneRequested;
	private static LoadingPopupController controller;
	private static int fadePopupId = -1;
	private static SceneTransition.TransitionType fadeTransitionType;
	private static Runner runner;

	/// <summary>Input is blocked while any wait is going on.</summary>
	public static bool ShouldBlockInput
	{
		get { return requests.Count > 0; }
	}

	/// <summary>
	/// Starts a wait; the popup shows after delay seconds if the wait is not cleared before.
	/// Returns the id to clear it with.
	/// </summary>
	public static int ShowLoadingPopup(float delay = 0f, LoadingParams loadingParams = LoadingParams.Small)
	{
		lastId++;
		requests[lastId] = loadingParams;
		if (delay <= 0f)
		{
			OpenPopup();
		}
		else
		{
			GetRunner().StartCoroutine(OpenPopupAfter(lastId, delay));
		}
		return lastId;
	}

	/// <summary>
	/// Ends a wait; the popup closes when no wait is left.
	/// </summary>
	public static void ClearLoadingPopup(int id)
	{
		requests.Remove(id);
		if (requests.Count == 0 && controller != null)
		{
			controller.Destroy();
			controller = null;
		}
	}

	/// <summary>
	/// Called by the loading popup as it loads. Refused (false) when a popup is already up or no
	/// wait is left; the popup then removes itself.
	/// </summary>
	public static bool RegisterLoadingPopupController(LoadingPopupController loadingPopupController)
	{
		sceneRequested = false;
		if (controller != null || requests.Count == 0)
		{
			return false;
		}
		controller = loadingPopupController;
		Object.DontDestroyOnLoad(loadingPopupController.transform.root.gameObject);
		return true;
	}

	/// <summary>
	/// The look asked for by the waits going on.
	/// </summary>
	public static LoadingParams GetCurrentLoadingParams()
	{
		LoadingParams current = LoadingParams.None;
		foreach (LoadingParams requested in requests.Values)
		{
			current |= requested;
		}
		return current;
	}

	/// <summary>
	/// Covers the screen with the given transition (a screenshot transition first takes a picture of
	/// the screen), then shows the loading popup on it. Used before a scene change; the next scene
	/// closes it.
	/// </summary>
	public static IEnumerator ShowLoadingPopUpWithFadeIn(SceneTransition.TransitionType transitionType, Texture2D gradientImage = null, LoadingParams loadingParams = LoadingParams.Full)
	{
		playingLoadingPopUpWithFade = true;
		fadeTransitionType = transitionType;
		InitializationManager initialization = Singleton<InitializationManager>.instance;
		yield return initialization.StartCoroutine(initialization.PlayTransitionInOfGivenType(transitionType, true, gradientImage, true));
		if (fadePopupId < 0)
		{
			fadePopupId = ShowLoadingPopup(0f, loadingParams);
		}
	}

	/// <summary>
	/// Closes the loading popup shown with a fade, then uncovers the screen.
	/// </summary>
	public static void CloseLoadingPopupWithFadeIn()
	{
		GetRunner().StartCoroutine(CloseLoadingPopUpWithFadeInCoroutine(true, false));
	}

	/// <summary>
	/// Closes the loading popup shown with a fade; with fadeOut the screen cover is then removed,
	/// and with waitForCompletion this waits until it is gone.
	/// </summary>
	public static IEnumerator CloseLoadingPopUpWithFadeInCoroutine(bool fadeOut, bool waitForCompletion)
	{
		if (fadePopupId >= 0)
		{
			ClearLoadingPopup(fadePopupId);
			fadePopupId = -1;
		}
		playingLoadingPopUpWithFade = false;

		if (fadeOut)
		{
			SceneTransition.Transition transition = Singleton<InitializationManager>.instance.GetTransition(fadeTransitionType);
			if (transition != null)
			{
				transition.PlayFadeOut();
				while (waitForCompletion && !transition.IsTransitionOutComplete)
				{
					yield return null;
				}
			}
		}
	}

	private static void OpenPopup()
	{
		if (controller != null || sceneRequested)
		{
			return;
		}
		sceneRequested = true;
		SceneManager.LoadScene(SceneRegistry.LoadingPopUpScene.ToString(), LoadSceneMode.Additive);
	}

	private static IEnumerator OpenPopupAfter(int id, float delay)
	{
		yield return new WaitForSeconds(delay);
		if (requests.ContainsKey(id))
		{
			OpenPopup();
		}
	}

	private static Runner GetRunner()
	{
		if (runner == null)
		{
			GameObject owner = new GameObject("LoadingPopupManager");
			Object.DontDestroyOnLoad(owner);
			runner = owner.AddComponent<Runner>();
		}
		return runner;
	}

	/// <summary>
	/// Runs the manager's coroutines, on an object kept across scene loads.
	/// </summary>
	private class Runner : MonoBehaviour
	{
	}
}
