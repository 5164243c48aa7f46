/*
 * Replaces the base Awake and finds only the spawn and particle containers, under the 3d root.
 */
using UnityEngine;

public class DummyMissionController : MissionController
{
	public override void Awake()
	{
		spawnsContainer = GameObject.Find("3d/Spawns").transform;
		particlesContainer =  GameObject.Find("3d/Particles").transform;
	}
}
