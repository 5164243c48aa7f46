using System;

/// <summary>
/// A named event inside an animation clip and the callback to run when the clip reaches it.
/// </summary>
public class SWAnimationEvent
{
	public string eventName;
	public Action cb;
}
