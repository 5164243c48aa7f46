using System;
using UnityEngine;

/// <summary>
/// Sits on an animator's object and receives the "execute" event that attack and skill clips
/// raise, passing it on to whoever set cb.
/// </summary>
public class AnimationEventListener : MonoBehaviour
{
	public Action cb;

	/// <summary>
	/// Called by the clip's animation event.
	/// </summary>
	public void execute()
	{
		if (cb != null)
		{
			cb();
		}
	}
}
