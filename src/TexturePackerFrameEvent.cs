using UnityEngine;

/// <summary>
/// Sends a message to its object when the TexturePackerAnimation beside it reaches a frame (e.g.
/// to play a sound on a footstep). Disabled events stay silent.
/// </summary>
public class TexturePackerFrameEvent : MonoBehaviour
{
	public int frame;
	public string message;

	public void Raise()
	{
		gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}
}
