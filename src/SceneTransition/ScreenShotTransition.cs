using System.Collections;
using UnityEngine;

namespace SceneTransition
{
	/// <summary>
	/// A cover that shows a picture of the screen taken just before, so the screen seems to stay
	/// still while the scene under it changes.
	/// </summary>
	public class ScreenShotTransition : ColorTransition
	{
		public Texture2D screenShot;

		/// <summary>
		/// Captures the screen at the end of the current frame, once everything is drawn.
		/// </summary>
		public IEnumerator TakeScreenShot()
		{
			yield return new WaitForEndOfFrame();
			screenShot = new Texture2D(Screen.width, Screen.height);
			screenShot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
			screenShot.Apply();
			image = screenShot;
		}
	}
}
