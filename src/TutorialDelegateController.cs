/*
 * Runs the onStep delegates each time the tutorial changes to this controller's step, after the
 * base class's transition wait and delay.
 */
using System.Collections.Generic;

public class TutorialDelegateController : TutorialElementController
{
	public List<EventDelegate> onStep = new List<EventDelegate>();

	protected override void Setup()
	{
	}

	public override void ExecuteOnStep()
	{
		EventDelegate.Execute(this.onStep);
	}

	public override void ExecuteOnOtherStep()
	{
	}
}
