/*
 * Switches between a light-side and a dark-side object: the dark one shows only for DARK_SIDE, and
 * the light one for any other side.
 */
using UnityEngine;

/// <summary>
/// Light and Dark - side controller for UI items.
/// </summary>
public class ForceSideReferenceController : ForceSideUIController
{
	public GameObject lightSideGameObject;
	public GameObject darkSideGameObject;


	////////////////////////////////////////////////////////////////////////////////////////////////////
	// ForceSideUIController REDEFINED METHOD
	////////////////////////////////////////////////////////////////////////////////////////////////////
	public override void UpdateSide(ForceSide forceSide)
	{
		lightSideGameObject.SetActive(forceSide != ForceSide.DARK_SIDE);
		darkSideGameObject.SetActive(forceSide == ForceSide.DARK_SIDE);
	}

	public GameObject GetActiveGameObject()
	{
		// Returns the dark object whenever the light one is inactive, even if both are off.
		if (lightSideGameObject.activeSelf)
			return lightSideGameObject;
		
		return darkSideGameObject;
	}
}
