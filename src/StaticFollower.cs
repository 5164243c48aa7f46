/*
 * Copies the target's world position every frame and does nothing while no target is set.
 */
using UnityEngine;

public class StaticFollower : MonoBehaviour
{
	public Transform objectToFollow;

	void Update()
	{
	    if (objectToFollow == null) return;
		transform.position = objectToFollow.position;
	}
}
