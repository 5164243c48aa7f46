using System.Collections;
using UnityEngine;

/// <summary>
/// Plays a movie full screen (the intro): the device's player shows it and the game waits until it
/// has ended (or was skipped), then isMovieFinished turns true.
/// </summary>
public class PlayVideo : MonoBehaviour
{
	/// <summary>The movie file, in the streaming assets folder.</summary>
	public string movieFile;

	public Color backgroundColor = Color.black;

	public bool isMovieFinished { get; private set; }

	/// <summary>
	/// Starts the movie; with skippable a tap ends it early.
	/// </summary>
	public void Play(bool skippable)
	{
		isMovieFinished = false;
		StartCoroutine(PlayCoroutine(skippable));
	}

	private IEnumerator PlayCoroutine(bool skippable)
	{
		// The full-screen player holds the game until the movie is over; the game resumes on the
		// next frame.
		Handheld.PlayFullScreenMovie(movieFile, backgroundColor, skippable ? FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden);
		yield return new WaitForEndOfFrame();
		isMovieFinished = true;
	}
}
