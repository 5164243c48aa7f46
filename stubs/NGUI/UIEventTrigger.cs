// Stand-in for NGUI's UIEventTrigger: runs its onClick handlers when its object is clicked.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
	/// The trigger whose handlers are running.
	public static UIEventTrigger current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		UIEventTrigger previous = current;
		current = this;
		EventDelegate.Execute(onClick);
		current = previous;
	}
}
