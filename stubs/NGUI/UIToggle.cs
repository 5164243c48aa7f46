// Stand-in for NGUI's UIToggle: an on/off state that a click flips, with radio groups and onChange handlers.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	static readonly List<UIToggle> list = new List<UIToggle>();

	/// The toggle whose onChange handlers are running.
	public static UIToggle current;

	/// Toggles of the same non-zero group are exclusive: turning one on turns the others off.
	public int group;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// In a group, whether an active option can be turned off by itself (leaving none of the group on).
	public bool optionCanBeNone;

	[SerializeField]
	bool mIsActive = true;

	bool mStarted;

	/// The state; in a group, an active option cannot be turned off by itself (another one has to be turned on) unless
	/// optionCanBeNone.
	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (group == 0 || value || optionCanBeNone || !mStarted)
			{
				Set(value);
			}
		}
	}

	void OnEnable()
	{
		list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		mStarted = true;
	}

	void OnClick()
	{
		if (enabled)
		{
			value = !value;
		}
	}

	void Set(bool state)
	{
		if (!mStarted)
		{
			mIsActive = state;
			return;
		}
		if (mIsActive == state)
		{
			return;
		}
		if (group != 0 && state)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other.group == group)
				{
					other.Set(false);
				}
			}
		}
		mIsActive = state;
		UIToggle previous = current;
		current = this;
		EventDelegate.Execute(onChange);
		current = previous;
	}
}
