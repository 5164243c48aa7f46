/*
 * Reroutes the clicks of the UIButton on the same GameObject: during this controller's step the
 * public onClick list runs instead of the button's own handlers.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialButtonBypassController : TutorialElementController
{
	private UIButton button;

	/// <summary>
	/// Holds the button's original list object, not a copy.
	/// </summary>
	private List<EventDelegate> buttonOnClick;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected override void Setup()
	{
		this.button = base.GetComponent<UIButton>();
		if (this.button == null)
		{
			Log.Error("TutorialButtonBypass: missing target button", new object[0]);
			return;
		}
		// The button's own handlers are kept aside and OnClickHub becomes the only one.
		this.buttonOnClick = this.button.onClick;
		this.button.onClick = new List<EventDelegate>();
		// The string must match the OnClickHub method name.
		this.button.onClick.Add(new EventDelegate(this, "OnClickHub"));
	}

	public void OnClickHub()
	{
		Log.Debug("TutorialButtonBypass: OnClickHub", new object[0]);
		if (this.step == TutorialState.currentStep)
		{
			// On step, the button's original handlers do not run.
			EventDelegate.Execute(this.onClick);
		}
		else
		{
			// Off-step, the button's own handlers run.
			EventDelegate.Execute(this.buttonOnClick);
		}
	}

	public override void ExecuteOnStep()
	{
	}

	public override void ExecuteOnOtherStep()
	{
	}
}
