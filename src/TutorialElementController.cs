/*
 * Base for components that react to tutorial steps. Start parses tutorialStep, waits for the
 * OnlineReady state, and subscribes to StepChanged; it then removes the component if the tutorial
 * is done, or calls Setup. Each step change runs ExecuteOnStep or ExecuteOnOtherStep after any
 * scene transition and delaySeconds.
 */
using System;
using System.Collections;
using UnityEngine;

public abstract class TutorialElementController : MonoBehaviour
{
	public float delaySeconds;

	public string tutorialStep;

	protected TutorialState.Step step;

	private void Awake()
	{
	}

	private void Start()
	{
		this.step = TutorialState.ParseStep(this.tutorialStep);
		Singleton<InitializationManager>.instance.ExecuteOnState(InitializationManager.State.OnlineReady, delegate
		{
			// The component may be destroyed before OnlineReady is reached; Unity's == null check
			// catches that.
			if (this == null)
			{
				return;
			}
			TutorialState.StepChanged += this.OnTutorialStepChanged;
			if (TutorialState.IsDone)
			{
				if (this != null)
				{
					UnityEngine.Object.Destroy(this);
				}
			}
			else
			{
				this.Setup();
			}
		});
	}

	private void OnDestroy()
	{
		TutorialState.StepChanged -= this.OnTutorialStepChanged;
	}

	protected abstract void Setup();

	public abstract void ExecuteOnStep();

	public abstract void ExecuteOnOtherStep();

	public void SetStep(TutorialState.Step _step)
	{
		this.step = _step;
		this.tutorialStep = this.step.ToString();
	}

	public bool OnTutorialStepChanged(TutorialState.Step newStep)
	{
		if (this.step == newStep)
		{
			// Coroutines run on the InitializationManager rather than on this component, so they
			// keep running when this GameObject is inactive, as TutorialHideObjectController makes
			// it.
			Singleton<InitializationManager>.instance.StartCoroutine(this.ExecuteOnStepCoroutine());
			return false;
		}
		Singleton<InitializationManager>.instance.StartCoroutine(this.ExecuteOnOtherStepCoroutine());
		return true;
	}

	private IEnumerator ExecuteOnStepCoroutine()
	{
		while (SceneTransitionManager.isInTransition)
		{
			yield return null;
		}
		yield return new WaitForSeconds(this.delaySeconds);
		this.ExecuteOnStep();
		yield break;
	}

	private IEnumerator ExecuteOnOtherStepCoroutine()
	{
		while (SceneTransitionManager.isInTransition)
		{
			yield return null;
		}
		yield return new WaitForSeconds(this.delaySeconds);
		this.ExecuteOnOtherStep();
		yield break;
	}
}
