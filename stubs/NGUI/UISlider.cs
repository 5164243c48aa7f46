// Stand-in for NGUI's UISlider: a value from 0 to 1 with onChange handlers; a drag along its bar (left to right) moves
// the value with the touch; releasing it calls onDragFinished.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
	public delegate void OnDragFinished();

	/// Called when the slider is released.
	public OnDragFinished onDragFinished;

	/// Run when the value changes.
	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// The bar: its width (pixels) is the drag that takes the value from 0 to 1.
	public UIWidget foregroundWidget;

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

	/// The touch holds the thumb: the value moves by the share of the bar's width the touch moved along it.
	void OnDrag(Vector2 delta)
	{
		if (enabled && foregroundWidget != null)
		{
			value += delta.x / foregroundWidget.width;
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
