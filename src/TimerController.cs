using System;
using UnityEngine;

/// <summary>
/// Shows on its label the time left until an end time (server time, in milliseconds), counting
/// down each frame, after an optional text; raises onReachedZero once when the time is up.
/// </summary>
public class TimerController : MonoBehaviour
{
	public delegate void ReachedZeroHandler();

	public event ReachedZeroHandler onReachedZero;

	public UILabel label;

	/// <summary>Text shown before the time left (e.g. "Expires in").</summary>
	public string additionalText;

	private long endTime;
	private bool reachedZero = true;

	/// <summary>
	/// Counts down to endTime (server time in milliseconds, see TimeUtility).
	/// </summary>
	public void SetEndTime(long endTime)
	{
		this.endTime = endTime;
		reachedZero = false;
		Refresh();
	}

	public long GetEndTime()
	{
		return endTime;
	}

	private void Update()
	{
		Refresh();
	}

	private void Refresh()
	{
		long left = Math.Max(0, endTime - TimeUtility.ServerTs);
		if (label != null)
		{
			string time = Format(TimeSpan.FromMilliseconds(left));
			label.text = string.IsNullOrEmpty(additionalText) ? time : additionalText + " " + time;
		}

		if (left == 0 && !reachedZero)
		{
			reachedZero = true;
			if (onReachedZero != null)
			{
				onReachedZero();
			}
		}
	}

	/// <summary>
	/// "1d 02:03:04" when a day or more is left, else "02:03:04".
	/// </summary>
	private static string Format(TimeSpan left)
	{
		string time = string.Format("{0:00}:{1:00}:{2:00}", left.Hours, left.Minutes, left.Seconds);
		return left.Days > 0 ? left.Days + "d " + time : time;
	}
}
