/*
 * Toggles tapping every hero, with the dimmed state acting as the toggle. Configure enables the
 * button and subscribes to minigame start and finish only after the tutorial is done. Start
 * re-enables and undims the button, and finish dims and disables it.
 */
using UnityEngine;

public class SelectAllHeroesButtonBehaviour : DimmableButton
{
	public void Configure()
	{
		if(!TutorialState.IsDone)
			return;
		
		button.isEnabled = true;
		isDimmed = false;
		DisposableSingleton<MiniGameManager>.instance.onMinigameStarted += HandleonMinigameStarted;
		DisposableSingleton<MiniGameManager>.instance.onMinigameFinished += HandleonMinigameFinished;
	}

	public void SetPosition(Vector3 position)
	{
		this.transform.localPosition = position;
	}

	private void HandleonMinigameStarted()
	{
		isDimmed = false;
		button.isEnabled = true;
	}

	private void HandleonMinigameFinished()
	{
		isDimmed = true;
		button.isEnabled = false;
	}

	public void OnSelectAllHeroes()
	{
		// From an undimmed button a press dims it and taps all heroes; the next press undims it
		// and untaps them.
		isDimmed = !isDimmed;
		if(isDimmed)
		{
			DisposableSingleton<InputManager>.instance.TapAllHeroes();
		}
		else
		{
			DisposableSingleton<InputManager>.instance.UntapAllHeroes();
		}
	}
}
