/*
 * Adds nothing to the show and hide behaviour of its base.
 */
using UnityEngine;

public class PlanetSelectionScenePlanetSelectionUIController : PlanetSelectionSceneUIController
{
	
}
