/*
 * Hides its GameObject at the end of the frame after Setup, and shows it again when the tutorial
 * reaches this controller's step.
 */
using System.Collections;
using UnityEngine;

public class TutorialHideObjectController : TutorialElementController
{
	protected override void Setup()
	{
		base.StartCoroutine(this.SetInactiveCoroutine());
	}

	private IEnumerator SetInactiveCoroutine()
	{
		yield return new WaitForEndOfFrame();
		base.gameObject.SetActive(false);
		yield break;
	}

	public override void ExecuteOnStep()
	{
		if (this == null)
		{
			return;
		}
		base.gameObject.SetActive(true);
	}

	public override void ExecuteOnOtherStep()
	{
	}
}
