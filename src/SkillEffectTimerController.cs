/*
 * Drains the fill of counterSprite for a stack of timers and destroys its GameObject once all have
 * ended. Configure adds a timer or extends one, and the first Configure starts UpdateTimer.
 * UpdateTimer always runs the newest timer, removes it when it finishes, and then moves to the
 * next newest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillEffectTimerController : MonoBehaviour
{
	public enum ConfigureType
	{
		UpdateLatest,
		Stack,
	}
	
	public UISprite counterSprite;

	class TimerData
	{
		public float timeOut;
		public float startTime;
		public float endTime;

		public bool IsFinished { get { return Singleton<MiniGameRealTime>.instance.time >= endTime; } }
	}

	private bool started;
	private List<TimerData> timerStack = new List<TimerData>();

	/// <summary>
	/// A zero timeout is ignored. While running, UpdateLatest extends the newest timer, and Stack
	/// pushes a timer that waits its turn. A pushed timer keeps its push time as its start, so time
	/// spent waiting is counted.
	/// </summary>
	public void Configure(float timeOut = 0, ConfigureType configureType = ConfigureType.Stack)
	{
		if (timeOut == 0)
		{
			return;
		}

		if (counterSprite == null)
		{
			Log.Warning(this, "Counter sprite not set... destroying this instance ...");
			Destroy(gameObject);
			return;
		}

		if (started)
		{
			if (configureType == ConfigureType.UpdateLatest)
			{
				// The inner loop recomputes timeOut from endTime, so the fill rescales. For
				// example, if a 4 s timer is extended by 4 at 2 s, the fill goes to 1 - 2/8 =
				// 0.75.
				timerStack[timerStack.Count - 1].endTime += timeOut;
				return;
			}
			else if (configureType == ConfigureType.Stack)
			{
				timerStack.Add(new TimerData
				{
					timeOut = timeOut,
					startTime = Singleton<MiniGameRealTime>.instance.time
				});

				return;
			}
		}

		timerStack.Add(new TimerData
		{
			timeOut = timeOut,
			startTime = Singleton<MiniGameRealTime>.instance.time
		});

		StartCoroutine(UpdateTimer());
		Log.Debug("Created timer with seconds: {0}... endTime: {1}. Current: {2}", timeOut, timerStack[timerStack.Count - 1].endTime, Singleton<MiniGameRealTime>.instance.time);
	}

	private IEnumerator UpdateTimer()
	{
		started = true;
		while (timerStack.Count > 0)
		{
			TimerData currentTimer = timerStack[timerStack.Count - 1];
			currentTimer.endTime = currentTimer.startTime + currentTimer.timeOut;

			while (true)
			{
				currentTimer.timeOut = currentTimer.endTime - currentTimer.startTime;
				float elapsed = Singleton<MiniGameRealTime>.instance.time - currentTimer.startTime;
				float percent = elapsed / currentTimer.timeOut;

				if (percent >= 1f || currentTimer.IsFinished)
				{
					break;
				}

				counterSprite.fillAmount = 1f - percent;
				yield return null;
			}

			timerStack.Remove(currentTimer);
		}
		Log.Debug("SkillEffectTimer finished... Time: {0}", Singleton<MiniGameRealTime>.instance.time);
		Destroy(gameObject);
	}
}
