// Stand-in for the engine's KeyCode: the keys the game reads, with the engine's values.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		Alpha1 = 49,
		Alpha2 = 50,
		Alpha3 = 51,
		Alpha4 = 52,
		U = 117,
		Z = 122
	}
}
