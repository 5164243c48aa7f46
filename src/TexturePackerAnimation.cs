using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Plays the frames of a TexturePacker sprite sheet in order at a fixed rate, once or in a loop,
/// and raises the frame events on its object as their frames are reached.
/// </summary>
public class TexturePackerAnimation : TexturePackerSprite
{
	public float framesPerSecond = 30f;
	public bool loop;

	/// <summary>
	/// Starts over from the first frame. onFrameRendered gets each frame index as it is drawn;
	/// onFinished runs when a non-looping animation has shown its last frame.
	/// </summary>
	public void Play(Action onFinished, Action<int> onFrameRendered)
	{
		StopAllCoroutines();
		StartCoroutine(PlayCoroutine(onFinished, onFrameRendered));
	}

	private IEnumerator PlayCoroutine(Action onFinished, Action<int> onFrameRendered)
	{
		float elapsed = 0f;
		int played = -1;
		while (true)
		{
			int step = Mathf.FloorToInt(elapsed * framesPerSecond);
			if (!loop && step >= frameCount)
			{
				break;
			}
			// Frames skipped by a long update still raise their events.
			for (int i = played + 1; i <= step; i++)
			{
				RaiseFrameEvents(i % frameCount);
			}
			if (step != played)
			{
				RenderFrame(step);
				played = step;
				if (onFrameRendered != null)
				{
					onFrameRendered(frame);
				}
			}
			yield return null;
			elapsed += Time.deltaTime;
		}
		for (int i = played + 1; i < frameCount; i++)
		{
			RaiseFrameEvents(i);
		}
		RenderLastFrame();
		if (onFinished != null)
		{
			onFinished();
		}
	}

	private void RaiseFrameEvents(int frameIndex)
	{
		foreach (TexturePackerFrameEvent frameEvent in GetComponents<TexturePackerFrameEvent>())
		{
			if (frameEvent.enabled && frameEvent.frame == frameIndex)
			{
				frameEvent.Raise();
			}
		}
	}
}
