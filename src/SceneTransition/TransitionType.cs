namespace SceneTransition
{
	/// <summary>
	/// The kinds of screen cover used between scenes. NULL is none.
	/// </summary>
	public enum TransitionType
	{
		NULL,
		ColorFade,
		ScreenShot,
	}
}
