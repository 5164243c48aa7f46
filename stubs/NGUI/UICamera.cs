// Stand-in for NGUI's UICamera: the event system that turns touches into OnPress/OnDrag/OnClick messages, with an input block.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	static bool mBlockingInput;
	static GameObject mPressed;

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
		if (!Press(go))
		{
			return false;
		}
		Release();
		go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// Puts a touch down on the object: the engine sends the object of a touched collider OnMouseDown, then it gets
	/// OnPress(true) and holds the touch until Release. False (nothing pressed) when the touch does not reach it, as for Click.
	public static bool Press(GameObject go)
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
		if (col != null)
		{
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
		}
		mPressed = go;
		go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		return true;
	}

	/// Moves the held touch by a screen distance (pixels): the pressed object gets OnDrag(delta).
	public static void Drag(Vector2 delta)
	{
		if (mPressed != null)
		{
			mPressed.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		}
	}

	/// Lifts the held touch: the pressed object gets OnPress(false) (a drag ends with no OnClick).
	public static void Release()
	{
		if (mPressed != null)
		{
			mPressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		}
		mPressed = null;
	}
}
