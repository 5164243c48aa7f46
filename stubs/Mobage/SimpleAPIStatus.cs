// Stand-in for the Mobage SDK's status of a plain call; the callers use several names for success.
namespace Mobage
{
	public enum SimpleAPIStatus
	{
		SimpleAPIStatusSuccess,
		SimpleAPIStatusError,
		Success = SimpleAPIStatusSuccess,
		SUCCESS = SimpleAPIStatusSuccess,
		OK = SimpleAPIStatusSuccess
	}
}
