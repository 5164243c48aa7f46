// Stand-in for the crash-report SDK's start-up: accepted, nothing is reported.
using System.Collections;

public static class CrittercismInit
{
	/// Run as a coroutine; finishes at once.
	public static IEnumerator Init()
	{
		yield break;
	}
}
