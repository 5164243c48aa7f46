// Stand-in for NGUI's UISlider: a value from 0 to 1 with onChange handlers; releasing it calls onDragFinished.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnDragFinished();

	/// Called when the slider is released.
	public OnDragFinished onDragFinished;

	/// Run when the value changes.
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField]
	float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == mValue)
			{
				return;
			}
			mValue = v;
			EventDelegate.Execute(onChange);
		}
	}

	void OnPress(bool isPressed)
	{
		if (!isPressed && enabled && onDragFinished != null)
		{
			onDragFinished();
		}
	}
}
