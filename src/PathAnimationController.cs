using UnityEngine;
using System.Collections;

/// <summary>
/// Moves an object along a path of points at an even pace, showing it for the trip only (e.g.
/// the tickets flying to the play button when spent).
/// </summary>
public class PathAnimationController : MonoBehaviour
{
	public Transform animatedObject;
	public Transform[] path;
	/// <summary>
	/// Seconds the whole trip takes; each leg gets an equal share.
	/// </summary>
	public float duration = 1f;

	public IEnumerator StartAnimation()
	{
		animatedObject.gameObject.SetActive(true);
		float elapsed = 0f;
		while (elapsed < duration)
		{
			animatedObject.position = PositionAt(elapsed / duration);
			yield return null;
			elapsed += Time.deltaTime;
		}
		animatedObject.position = path[path.Length - 1].position;
		animatedObject.gameObject.SetActive(false);
	}

	/// <summary>
	/// The point at progress t (0 to 1) along the path.
	/// </summary>
	private Vector3 PositionAt(float t)
	{
		if (path.Length == 1)
		{
			return path[0].position;
		}
		float legs = t * (path.Length - 1);
		int leg = Mathf.Min(Mathf.FloorToInt(legs), path.Length - 2);
		return Vector3.Lerp(path[leg].position, path[leg + 1].position, legs - leg);
	}
}
