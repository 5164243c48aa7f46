/*
 * Arrow for one tutorial step that removes itself once the tutorial moves to another step. When
 * configured with a target, it follows that transform on screen by projecting the target position
 * plus the offset through the mini-game camera into the UI camera. It also removes itself when the
 * target is destroyed. Without a target it stays where it was placed.
 */
using UnityEngine;

public class TutorialArrowDisplay : MonoBehaviour
{
	private Transform target;
	private TutorialState.Step step;

	public bool isUsingTarget = false;
	[System.NonSerialized]
	private Vector3 offset = Vector3.zero;

	public void Configure(TutorialState.Step _step, Transform _target, Vector3 _offset)
	{
		// A null target keeps isUsingTarget false, so Update only watches the step.
		if (_target != null)
		{
			target = _target;
			isUsingTarget = true;
		}
		step = _step;
		offset = _offset;
	}

	public void Configure(TutorialState.Step _step)
	{
		Configure(_step, null, Vector3.zero);
	}

	void Update()
	{
		// SOMETIMES THE CURRENT TUTORIALSTEP IS DIFFERENT FROM THIS STEP
		// THEN, DESTROY THIS ARROW
		if (TutorialState.currentStep != step)
		{
			DestroyObject(gameObject);
			return;
		}
		if (!isUsingTarget)
		{
			return;
		}
		// Unity's overloaded null check is also true for a destroyed transform, so the arrow goes
		// away together with its target.
		if (target == null)
		{
			DestroyObject(gameObject);
			return;
		}

		Vector3 pos = UIManager.instance.mainCamera.ViewportToWorldPoint( Director.instance.miniGameCamera.WorldToViewportPoint(target.position + offset) );
		pos.Set(pos.x, pos.y, UIManager.instance.mainCamera.transform.position.z);	
		transform.position = pos;
	}
}
