// Stand-in for the engine's SystemLanguage: the languages the game checks, with the engine's values.
namespace UnityEngine
{
	public enum SystemLanguage
	{
		English = 10,
		French = 14,
		German = 15,
		Italian = 21,
		Spanish = 34,
		Unknown = 42
	}
}
