/*
 * Runs the arena countdown. Initialize sets the starting limit and starts a normal timer when the
 * mission starts. The coroutine adds mini-game delta to elapsedTime until it reaches timeLeft,
 * refreshing the label each whole second, then resets both and handles completion. A finished
 * normal timer requests a special wave, and if one spawns a special-wave timer runs with extra
 * seconds. When that timer ends the game finishes as a win if the special wave was created, or as
 * time's up otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventArenaTimerController : DisposableSingleton<EventArenaTimerController>, IEventArenaBaseController
{
	public GameObject timerContainer;
	public UILabel timeLeftIndicator;

	private IEnumerator currentTimer;

	public event Action<TimerType> onArenaTimerCompleted;

	[NonSerialized]
	public int timeLeft;

	[NonSerialized]
	public float elapsedTime;

	/// <summary>
	/// Remaining whole seconds, rounded up: timeLeft 60 and elapsedTime 12.3 give 47.7, which
	/// becomes 48.
	/// </summary>
	public int arenaTimeLeft { get { return (timeLeft - elapsedTime).CeilToInt(); } }

	public enum TimerType
	{
		NormalTimer,
		SpecialWaveTimer
	}

	private void Awake()
	{
		// The timer stays hidden until a countdown coroutine shows it.
		HideTimer();
	}

	public void Initialize()
	{
		SetTimeLeft(ClientDataModel.current.arenaControlVarsDM.arenaInitialTimeLimit);
		SetTimerText(timeLeft);
		(DisposableSingleton<EventArenaMissionController>.instance as EventArenaMissionController).onMissionStarted += HandleonMissionStarted;
	}

	public void End()
	{
		EndTimer();
	}

	void HandleonMissionStarted ()
	{
		StartTimer(TimerType.NormalTimer);
	}

	#region TIMER
	public void HideTimer()
	{
		timerContainer.SetActive(false);
	}

	public void ShowTimer()
	{
		timerContainer.SetActive(true);
	}

	public void SetTimeLeft(int timeLeft)
	{
		this.timeLeft = timeLeft;
	}

	public void AddSecondsToTimer(int seconds)
	{
		timeLeft += seconds;
	}

	public void StartTimer(TimerType timerType)
	{
		// Only one countdown runs at a time. elapsedTime is not reset here, so a restarted timer
		// continues from the time already elapsed.
		if (currentTimer != null)
			StopCoroutine (currentTimer);

		currentTimer = UpdateTimerCoroutine(timerType);
		StartCoroutine(currentTimer);
	}


	/// <summary>
	/// The value is split as whole seconds, and only minutes and seconds reach the label. For
	/// example, 125 gives 0 hours, 2 minutes and 5 seconds. A negative value such as -1 gives 0
	/// minutes and is clamped to 0 seconds.
	/// </summary>
	private void SetTimerText(int timeInMillis)
	{
		int hours = timeInMillis / (60 * 60);
		int minutes = (timeInMillis / 60) - (hours * 60);
		int seconds = Mathf.Max(0, (timeInMillis) - (minutes * 60));
		if (timeLeftIndicator != null)
			timeLeftIndicator.SetLocalizationParameters(
					minutes.ToString("D2"),
					seconds.ToString("D2")
			);
	}

	private IEnumerator UpdateTimerCoroutine(TimerType timerType)
	{
		ShowTimer();
		int currentDiscretTime = 0;
		while (elapsedTime < timeLeft)
		{
			elapsedTime += Singleton<MiniGameRealTime>.instance.deltaTime;
			// The label changes when the rounded-up elapsed time changes. With timeLeft 60, a
			// first frame of 0.016 s already shows 59.
			if (elapsedTime.CeilToInt() != currentDiscretTime)
			{
				currentDiscretTime = elapsedTime.CeilToInt();
				int currentTimeLeft = timeLeft - currentDiscretTime;
				SetTimerText(currentTimeLeft);
			}
			yield return null;
		}
		// Both counters are zeroed before the completion handler runs. That way the seconds added
		// for a special wave form the whole new limit.
		HideTimer();
		elapsedTime = 0;
		timeLeft = 0;
		HandleonArenaTimerCompleted(timerType);
		if (onArenaTimerCompleted != null)
			onArenaTimerCompleted(timerType);
	}

	public void EndTimer()
	{
		if(currentTimer != null)
			StopCoroutine(currentTimer);
	}

	private void HandleonArenaTimerCompleted(TimerType timerType)
	{
		if(timerType == EventArenaTimerController.TimerType.NormalTimer)
		{
			// Subscribing before CreateSpecialWave means a spawn reported during that call still
			// reaches the handler.
			DisposableSingleton<MiniGameManager>.instance.specialWaveManager.onSpecialWaveSpawned += HandleonSpecialWaveSpawned;
			DisposableSingleton<MiniGameManager>.instance.CreateSpecialWave();
		}
		else
		{
			if (DisposableSingleton<MiniGameManager>.instance.specialWaveManager != null && DisposableSingleton<MiniGameManager>.instance.specialWaveManager.wasSpecialWaveCreated)
			{
				DisposableSingleton<MiniGameManager>.instance.specialWaveManager.didSpecialWaveEscaped = true;
				DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.WIN);
			}
			else
			{
				DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.TIMES_UP);
			}
		}
	}

	private void HandleonSpecialWaveSpawned(string specialWaveId)
	{
		Log.Debug("HandleonSpecialWaveSpawned specialWaveId {0}", specialWaveId);
		// An empty id means no special wave spawned, so the game ends as time's up and no further
		// timer starts.
		if(string.IsNullOrEmpty(specialWaveId))
		{
			Log.Debug("HandleonSpecialWaveSpawned TIME'S UP! result {0}", MissionResult.TIMES_UP);
			DisposableSingleton<MiniGameManager>.instance.GameFinished(MissionResult.TIMES_UP);
			return;
		}
		// timeLeft was zeroed at completion, so the special-wave countdown lasts exactly
		// arenaSpecialWaveTimeLimit beyond the elapsed time carried over.
		AddSecondsToTimer(ClientDataModel.current.arenaControlVarsDM.arenaSpecialWaveTimeLimit);
		StartTimer(TimerType.SpecialWaveTimer);
	}

	#endregion
}
