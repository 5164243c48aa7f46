/*
 * Shows an exit marker that plays its particle systems when an entity on the enemy team enters a
 * child trigger. The controller's Start tilts the marker and links the child listener back to it.
 * FaceTowards turns an inner transform toward a 2D direction.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExitIndicatorColliderListener : MonoBehaviour
{
	public ExitIndicatorController target;
	private void OnTriggerEnter(Collider other)
	{
		// Colliders without an EntityReference are ignored, and so are entities not on the enemy
		// team.
		EntityReference entityReference = other.GetComponent<EntityReference>();
		if(entityReference == null)
			return;
		
		if(entityReference.entity.team != Entity.TEAM.ENEMY)
			return;

		target.PlayParticles();
	}
}

public class ExitIndicatorController : MonoBehaviour
{
	public Transform exitTransformer;
	public List<ParticleSystem> particles;

	private void Start()
	{
		this.transform.localRotation = Quaternion.Euler(-45, 0, 0);
		ExitIndicatorColliderListener collider = GetComponentInChildren<ExitIndicatorColliderListener>();
		collider.target = this;
	}

	public void PlayParticles()
	{
		foreach(ParticleSystem particle in particles)
		{
			particle.Play();
		}
	}

	public void FaceTowards(Vector2 direction)
	{
		// Dividing y by sin(45°) compensates for the -45° tilt before taking the angle, and the
		// angle is negated for the yaw. For example, direction (1,0) gives no turn, and (0,1)
		// gives 90°, applied as -90° yaw.
		float angle = Mathf.Atan2(direction.y / Mathf.Sin(Mathf.PI/4), direction.x);
		exitTransformer.localRotation =  Quaternion.Euler(0, -angle * Mathf.Rad2Deg, 0);
	}
}
