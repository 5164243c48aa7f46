/*
 * Chooses the spawn point and particles from weapons by the current alternate animation index.
 * Entry 0 serves the default set and entry 1 the alternate, so the list needs an entry for each
 * set used.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class MultiWeaponCharacter3DAssetController : Character3DAssetController 
{

	[Serializable]
	public struct WeaponComponents
	{
		public CharacterParticles characterParticles;
		public Transform spawnPoint;
	}
	public  List<WeaponComponents> weapons;

	public override Vector3 GetRangeAttackSpawnPoint()
	{
		return weapons[currentAlternateAnimationIndex].spawnPoint.position;
	}

	public override CharacterParticles characterParticles
	{
		get
		{
			var index = currentAlternateAnimationIndex;
			return weapons[index].characterParticles;
		}
	}
}
