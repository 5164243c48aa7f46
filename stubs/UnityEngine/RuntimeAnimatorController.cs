// Stand-in for the engine's RuntimeAnimatorController: the state machine asset an Animator runs (a blank placeholder here).
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
	}
}
