/*
 * Places each paired particle object at its anchor's position and activates it with zero world
 * rotation. DeactivateParticles hides them all. The pairs are handled in list order, and each
 * needs both references set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SkillParticleReferenceController : MonoBehaviour 
{
	[Serializable]
	public class ParticlePair
	{
		public Transform positionTransform;
		public GameObject particle;
	}
	public List<ParticlePair> particles = new List<ParticlePair>();

	public void ActivateParticles()
	{
		foreach (var pair in particles) 
		{
			pair.particle.transform.position = pair.positionTransform.position;
			pair.particle.transform.rotation = Quaternion.Euler(0,0,0);
			pair.particle.SetActive(true);

		}
	}
	
	public void DeactivateParticles()
	{
		foreach (var pair in particles) 
		{
			
			pair.particle.SetActive(false);
		}
	}
	
}
