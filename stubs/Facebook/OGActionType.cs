// Stand-in for the Facebook SDK's action type of an app request.
namespace Facebook
{
	public enum OGActionType
	{
		Send,
		AskFor
	}
}
