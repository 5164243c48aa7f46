// Stand-in for the Mobage SDK's profanity check: every text is valid.
namespace Mobage
{
	public static class Profanity
	{
		public delegate void checkProfanity_onCompleteCallback(SimpleAPIStatus status, Error error, bool isValid);

		public static void checkProfanity(string text, checkProfanity_onCompleteCallback onComplete)
		{
			onComplete(SimpleAPIStatus.SimpleAPIStatusSuccess, null, true);
		}
	}
}
