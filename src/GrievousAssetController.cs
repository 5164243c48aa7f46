/*
 * Shows extra sabers only while the alternate animation set is active. They are hidden in Awake,
 * shown after the base sets the set index to 1, and hidden again when it is reset to 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrievousAssetController : Character3DAssetController
{
	public List<GameObject> secondaryLightSabers;

	protected override void Awake ()
	{
		base.Awake ();
		foreach (var secondaryLigthSaber in secondaryLightSabers)
		{
			secondaryLigthSaber.SetActive(false);
		}
	}

	protected override void SetAlternateAnimationSetInternal()
	{
		base.SetAlternateAnimationSetInternal();
		foreach (var secondaryLigthSaber in secondaryLightSabers)
		{
			secondaryLigthSaber.SetActive(true);
		}
	}
	
	protected override void ResetAnimationSetInternal()
	{
		base.ResetAnimationSetInternal();
		foreach (var secondaryLigthSaber in secondaryLightSabers)
		{
			secondaryLigthSaber.SetActive(false);
		}
	}
}
