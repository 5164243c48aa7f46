// Stand-in for the Mobage SDK's status of a call the user can cancel (sign-in, purchase, dialogs).
namespace Mobage
{
	public enum CancelableAPIStatus
	{
		CancelableAPIStatusSuccess,
		CancelableAPIStatusCancel,
		CancelableAPIStatusError
	}
}
