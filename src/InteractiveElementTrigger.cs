/// <summary>
/// What activates an interactive map element: elapsed time, a request from code, or a tap.
/// </summary>
public enum InteractiveElementTrigger
{
	TIME = 0,
	ONDEMAND = 1,
	TAP = 2
}
