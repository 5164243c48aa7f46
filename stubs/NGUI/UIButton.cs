// Stand-in for NGUI's UIButton: a clickable widget with onClick handlers and state colours, enabled or disabled through its collider.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	/// The button whose onClick handlers are running.
	public static UIButton current;

	/// The object whose widget takes the state colours (this object when not set).
	public GameObject tweenTarget;

	public Color hover = new Color(0.88235295f, 0.78431374f, 0.5882353f, 1f);
	public Color pressed = new Color(0.7176471f, 0.6392157f, 0.48235294f, 1f);
	public Color disabledColor = Color.grey;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	Color mDefaultColor;
	bool mInitDone;

	/// The colour of the target widget in the normal state.
	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
		}
	}

	/// Whether the button takes touches: its collider's state, or the component's own when it has no collider.
	public bool isEnabled
	{
		get
		{
			if (!enabled)
			{
				return false;
			}
			Collider col = GetComponent<Collider>();
			return col == null || col.enabled;
		}
		set
		{
			Collider col = GetComponent<Collider>();
			if (col != null)
			{
				col.enabled = value;
			}
			else
			{
				enabled = value;
			}
			UpdateColor(value, false);
		}
	}

	/// Gives the target widget the normal or the disabled colour (at once: nothing is animated).
	public void UpdateColor(bool shouldBeEnabled, bool immediate)
	{
		Init();
		SetTargetColor(shouldBeEnabled ? mDefaultColor : disabledColor);
	}

	void Init()
	{
		if (mInitDone)
		{
			return;
		}
		mInitDone = true;
		if (tweenTarget == null)
		{
			tweenTarget = gameObject;
		}
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		mDefaultColor = widget != null ? widget.color : Color.white;
	}

	void SetTargetColor(Color c)
	{
		if (tweenTarget == null)
		{
			return;
		}
		UIWidget widget = tweenTarget.GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.color = c;
		}
	}

	void Awake()
	{
		Init();
	}

	void OnEnable()
	{
		if (!isEnabled)
		{
			UpdateColor(false, true);
		}
	}

	void OnPress(bool isPressed)
	{
		if (isEnabled)
		{
			SetTargetColor(isPressed ? pressed : mDefaultColor);
		}
	}

	void OnClick()
	{
		if (isEnabled)
		{
			UIButton previous = current;
			current = this;
			EventDelegate.Execute(onClick);
			current = previous;
		}
	}
}
