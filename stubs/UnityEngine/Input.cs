// Stand-in for the engine's Input: the pointer, touches and held keys/buttons that the player sets; "down"/"up" compare with the previous frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		static readonly bool[] buttons = new bool[3];
		static readonly bool[] buttonsLastFrame = new bool[3];

		/// The pointer position in screen pixels (set by the player).
		public static Vector3 mousePosition { get; set; }

		/// The touches of this frame (set by the player).
		public static Touch[] touches { get; set; } = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static bool multiTouchEnabled { get; set; } = true;

		/// Holds or releases a key (the player's side).
		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
			{
				keys.Add(key);
			}
			else
			{
				keys.Remove(key);
			}
		}

		/// Holds or releases a mouse button (the player's side).
		public static void SetMouseButton(int button, bool held)
		{
			buttons[button] = held;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !keysLastFrame.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return buttons[button];
		}

		public static bool GetMouseButtonDown(int button)
		{
			return buttons[button] && !buttonsLastFrame[button];
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !buttons[button] && buttonsLastFrame[button];
		}

		/// Remembers this frame's state for the next frame's "down"/"up".
		internal static void EndFrame()
		{
			keysLastFrame.Clear();
			keysLastFrame.UnionWith(keys);
			for (int i = 0; i < buttons.Length; i++)
			{
				buttonsLastFrame[i] = buttons[i];
			}
		}
	}
}
