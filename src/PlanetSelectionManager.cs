/*
 * Shared registry of the scene's planet behaviours and the planet currently selected.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanetSelectionManager : DisposableSingleton<PlanetSelectionManager> {
	public PlanetPrefabBehaviour selectedPlanet;
	public List<PlanetPrefabBehaviour> planets = new List<PlanetPrefabBehaviour>();

	/// <summary>
	/// Returns true for an empty list.
	/// </summary>
	public bool PlanetsReady () {
		foreach (PlanetPrefabBehaviour planet in planets) {
			if (!planet.ready) {
				return false;
			}
		}

		return true;
	}
}
