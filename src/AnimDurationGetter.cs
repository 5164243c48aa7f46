/*
 * Holds a settable total animation duration, starting at -1, and a spawn animation duration.
 */
using UnityEngine;


public class AnimDurationGetter : MonoBehaviour
{
	float totalAnimDuration = -1;
	public float spawnAnimDuration = 1f;

	public float TotalAnimDuration
	{
		get{ return totalAnimDuration; }
		set{ totalAnimDuration = value; }
	}
}
