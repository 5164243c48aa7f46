using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Swaps a button's handlers so that on its step the click runs this component's onClick list
/// instead.
/// </summary>
public class TutorialButtonBypassController : TutorialElementController
{
	private UIButton button;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	protected override void Setup()
	{
		this.button = base.GetComponent<UIButton>();
		if (this.button == null)
		{
			Log.Error("TutorialButtonBypass: missing target button", new object[0]);
			return;
		}
		// Existing button handlers are discarded and OnClickHub becomes the only one.
		this.button.onClick = new List<EventDelegate>();
		this.button.onClick.Add(new EventDelegate(this, "OnClickHub"));
	}

	public void OnClickHub()
	{
		Log.Debug("TutorialButtonBypass: OnClickHub", new object[0]);
		if (this.step == TutorialState.currentStep)
		{
			EventDelegate.Execute(this.onClick);
		}
		else
		{
			// Off-step, this executes the button's own list, which now holds only OnClickHub.
			EventDelegate.Execute(this.button.onClick);
		}
	}

	public override void ExecuteOnStep()
	{
	}

	public override void ExecuteOnOtherStep()
	{
	}
}
