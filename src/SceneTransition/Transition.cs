using UnityEngine;

namespace SceneTransition
{
	/// <summary>
	/// A full-screen cover that fades in (hiding the screen) and out (revealing it again). Its
	/// opacity moves towards the wanted end over duration seconds, one step each frame.
	/// </summary>
	public abstract class Transition : MonoBehaviour
	{
		public const float DEFAULT_DURATION = 0.3f;

		/// <summary>Seconds a full fade takes.</summary>
		public float duration = DEFAULT_DURATION;

		/// <summary>Current opacity of the cover: 0 hidden, 1 fully covering.</summary>
		public float alpha;

		/// <summary>Image shown on the cover while fading in, or null for the plain cover.</summary>
		public Texture2D image;

		private float targetAlpha;

		public bool IsTransitionInComplete
		{
			get { return alpha >= 1f; }
		}

		public bool IsTransitionOutComplete
		{
			get { return alpha <= 0f; }
		}

		/// <summary>
		/// Starts covering the screen, with gradientImage on the cover when given.
		/// </summary>
		public virtual void PlayFadeIn(Texture2D gradientImage)
		{
			if (gradientImage != null)
			{
				image = gradientImage;
			}
			gameObject.SetActive(true);
			targetAlpha = 1f;
		}

		/// <summary>
		/// Starts uncovering the screen.
		/// </summary>
		public virtual void PlayFadeOut()
		{
			targetAlpha = 0f;
		}

		/// <summary>
		/// Shows the cover at once, fully opaque.
		/// </summary>
		public virtual void InitFadeIn()
		{
			gameObject.SetActive(true);
			alpha = 1f;
			targetAlpha = 1f;
		}

		/// <summary>
		/// Removes the cover at once.
		/// </summary>
		public virtual void InitFadeOut()
		{
			alpha = 0f;
			targetAlpha = 0f;
			gameObject.SetActive(false);
		}

		protected virtual void Update()
		{
			if (alpha == targetAlpha)
			{
				return;
			}
			float step = duration > 0f ? Time.deltaTime / duration : 1f;
			alpha = Mathf.MoveTowards(alpha, targetAlpha, step);
			if (alpha <= 0f && targetAlpha <= 0f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}
