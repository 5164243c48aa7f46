using UnityEngine;

namespace SceneTransition
{
	/// <summary>
	/// A cover of one plain colour.
	/// </summary>
	public class ColorTransition : Transition
	{
		public Color color = Color.black;
	}
}
