// Stand-in for the Facebook SDK's result of a call: its text, its error and any picture.
using UnityEngine;

public class FBResult
{
	public FBResult(string text, string error = null)
	{
		Text = text;
		Error = error;
	}

	public string Text { get; private set; }

	/// Null when the call succeeded.
	public string Error { get; private set; }

	/// The picture a picture request answers; the stand-in has none.
	public Texture2D Texture { get; private set; }
}
