using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Moves between the game's screens. The history is the chain of scene models (SceneModel._previous)
/// ending at CurrentSceneDM: pushing a scene adds its model on top, popping goes back down. Each move
/// runs the leaving scene's transition out, loads the scene by its SceneRegistry name, waits for the
/// new scene's root controller to register and runs its transition in. Moves asked for while one
/// runs wait for it.
/// </summary>
public static class SceneTransitionManager
{
	/// <summary>
	/// One step of a route: a scene and the model to open it with.
	/// </summary>
	public class Command
	{
		public SceneRegistry scene;
		public SceneModel model;
		public bool addToHistory = true;
	}

	/// <summary>Raised once a scene has finished its transition in.</summary>
	public static event Action TransitionInDone;

	/// <summary>True from the start of a move until the new scene has finished its transition in.</summary>
	public static bool isInTransition;

	/// <summary>Seconds the screen cover of the next move takes (0: the default).</summary>
	public static float nextTransitionDuration;

	private static SceneModel currentSceneDM;
	private static SceneController sceneRoot;
	private static Runner runner;

	/// <summary>The model of the scene shown (null before the first move).</summary>
	public static SceneModel CurrentSceneDM
	{
		get { return currentSceneDM; }
	}

	/// <summary>
	/// Called by a scene's root controller as the scene loads.
	/// </summary>
	public static void RegisterSceneRoot(SceneController root)
	{
		sceneRoot = root;
	}

	/// <summary>
	/// Opens scene on top of the current one. model (a new SceneModel if null) is what the scene
	/// reads from CurrentSceneDM. With addToHistory false the current scene is left out of the
	/// history, so going back from the new scene skips it.
	/// </summary>
	public static void PushToScene(SceneRegistry scene, SceneModel model = null, bool addToHistory = true)
	{
		if (model == null)
		{
			model = new SceneModel();
		}
		SceneModel previous = currentSceneDM;
		if (previous != null && (!addToHistory || ReferenceEquals(previous, model)))
		{
			previous = previous._previous;
		}
		model._scene = scene;
		model._previous = previous;
		StartMove(model);
	}

	/// <summary>
	/// Goes back to the previous scene, opening it with model instead of its stored model when
	/// model is given. Returns false (and does nothing) when there is no previous scene.
	/// </summary>
	public static bool PopScene(SceneModel model = null)
	{
		if (currentSceneDM == null || currentSceneDM._previous == null)
		{
			return false;
		}
		SceneModel target = currentSceneDM._previous;
		if (model != null)
		{
			model._scene = target._scene;
			model._previous = target._previous;
			target = model;
		}
		StartMove(target);
		return true;
	}

	/// <summary>
	/// Goes back through the history to the latest scene of that kind, dropping what lies above it,
	/// and opens it (with model instead of its stored model when given). A scene that is not in the
	/// history is opened as the first of a new history.
	/// </summary>
	public static void PopToScene(SceneRegistry scene, SceneModel model = null)
	{
		SceneModel found = currentSceneDM != null ? currentSceneDM._previous : null;
		while (found != null && found._scene != scene)
		{
			found = found._previous;
		}

		SceneModel target = found;
		if (model != null || found == null)
		{
			target = model ?? new SceneModel();
			target._scene = scene;
			target._previous = found != null ? found._previous : null;
		}
		StartMove(target);
	}

	/// <summary>
	/// Pushes scene, showing first the promotions the player has not seen enough of (the
	/// promotion scene then goes on to scene).
	/// </summary>
	public static void PushWithPromotions(SceneRegistry scene, SceneModel model = null, bool addToHistory = true)
	{
		PushWithPromotions(new List<Command>() { new Command() { scene = scene, model = model, addToHistory = addToHistory } });
	}

	/// <summary>
	/// Follows a route: every scene but the last goes into the history unseen, the last is pushed
	/// (after the promotions, as PushWithPromotions does).
	/// </summary>
	public static void PushWithPromotions(List<Command> commands)
	{
		for (int i = 0; i < commands.Count - 1; i++)
		{
			SceneModel step = commands[i].model ?? new SceneModel();
			step._scene = commands[i].scene;
			step._previous = commands[i].addToHistory || currentSceneDM == null ? currentSceneDM : currentSceneDM._previous;
			currentSceneDM = step;
		}

		Command last = commands[commands.Count - 1];
		Queue<PromotionDM> promotions = PromotionSceneController.GetAvailablePromotions();
		if (promotions.Count > 0)
		{
			PromotionSceneController.Model promotionModel = new PromotionSceneController.Model
			{
				promotions = promotions,
				afterScene = last.scene,
				afterSceneModel = last.model,
				isPushingScene = true
			};
			PushToScene(SceneRegistry.PromotionScene, promotionModel, last.addToHistory);
		}
		else
		{
			PushToScene(last.scene, last.model, last.addToHistory);
		}
	}

	/// <summary>
	/// Replaces the model of the scene shown, keeping its place in the history.
	/// </summary>
	public static void ReplaceCurrentSceneModel(SceneModel model)
	{
		if (currentSceneDM != null && !ReferenceEquals(currentSceneDM, model))
		{
			model._scene = currentSceneDM._scene;
			model._previous = currentSceneDM._previous;
		}
		currentSceneDM = model;
	}

	/// <summary>
	/// Forgets every scene before the current one: going back is no longer possible.
	/// </summary>
	public static void ClearHistory()
	{
		if (currentSceneDM != null)
		{
			currentSceneDM._previous = null;
		}
	}

	/// <summary>
	/// The screen cover used between scenes.
	/// </summary>
	public static SceneTransition.Transition GetSceneTransition()
	{
		return Singleton<InitializationManager>.instance.GetTransition(SceneTransition.TransitionType.ColorFade);
	}

	private static void StartMove(SceneModel target)
	{
		if (runner == null)
		{
			GameObject owner = new GameObject("SceneTransitionManager");
			UnityEngine.Object.DontDestroyOnLoad(owner);
			runner = owner.AddComponent<Runner>();
		}
		runner.StartCoroutine(Move(target));
	}

	private static IEnumerator Move(SceneModel target)
	{
		while (isInTransition)
		{
			yield return null;
		}
		isInTransition = true;

		SceneTransition.Transition transition = GetSceneTransition();
		transition.duration = nextTransitionDuration > 0f ? nextTransitionDuration : SceneTransition.Transition.DEFAULT_DURATION;

		SceneController leaving = sceneRoot;
		if (leaving != null)
		{
			yield return leaving.StartCoroutine(leaving.OnBeginTransitionOut());
		}

		SceneRegistry from = currentSceneDM != null ? currentSceneDM._scene : SceneRegistry._NULL;
		Reporting.SceneNavigationEvent(from, target._scene);

		PopupManager.ClearAllPopUps();
		currentSceneDM = target;
		sceneRoot = null;
		SceneManager.LoadScene(target._scene.ToString());
		while (sceneRoot == null)
		{
			yield return null;
		}

		yield return sceneRoot.StartCoroutine(sceneRoot.OnBeginTransitionIn());

		nextTransitionDuration = 0f;
		isInTransition = false;
		if (TransitionInDone != null)
		{
			TransitionInDone();
		}
	}

	/// <summary>
	/// Runs the moves, on an object kept across scene loads.
	/// </summary>
	private class Runner : MonoBehaviour
	{
	}
}
