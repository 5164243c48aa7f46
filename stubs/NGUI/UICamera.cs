// Stand-in for NGUI's UICamera: the event system that turns touches into OnPress/OnClick messages, with an input block.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static bool mBlockingInput;

	/// Stops touches from reaching any object until StopBlockingInput.
	public static void StartBlockingInput()
	{
		mBlockingInput = true;
	}

	public static void StopBlockingInput()
	{
		mBlockingInput = false;
	}

	public static bool IsBlockingInput()
	{
		return mBlockingInput;
	}

	/// Taps the object as a touch would: it gets OnPress(true), OnPress(false) and OnClick (its buttons, toggles and
	/// triggers run their handlers). The touch does not reach it (false) while input is blocked, when it is inactive, or
	/// when its collider or its button is disabled.
	public static bool Click(GameObject go)
	{
		if (go == null || mBlockingInput || !go.activeInHierarchy)
		{
			return false;
		}
		Collider col = go.GetComponent<Collider>();
		if (col != null && !col.enabled)
		{
			return false;
		}
		UIButton button = go.GetComponent<UIButton>();
		if (button != null && !button.isEnabled)
		{
			return false;
		}
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}
}
