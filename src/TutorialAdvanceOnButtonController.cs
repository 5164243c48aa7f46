/*
 * Advances the tutorial when the UIButton on the same GameObject is clicked during this
 * controller's step; clicks at other steps do nothing.
 */
using UnityEngine;

public class TutorialAdvanceOnButtonController : TutorialElementController
{
	private UIButton button;

	protected override void Setup()
	{
		this.button = base.GetComponent<UIButton>();
		if (this.button == null)
		{
			Log.Error("TutorialAdvanceOnButton: missing target button", new object[0]);
			return;
		}
		// The handler is bound by method name, so _OnClick must keep its name; the button's
		// existing handlers stay in place.
		this.button.onClick.Add(new EventDelegate(this, "_OnClick"));
	}

	public void _OnClick()
	{
		if (this.step == TutorialState.currentStep)
		{
			Log.Debug("TutorialAdvanceOnButton: OnClick", new object[0]);
			TutorialState.Advance();
		}
	}

	public override void ExecuteOnStep()
	{
	}

	public override void ExecuteOnOtherStep()
	{
	}
}
