// Stand-in for the engine's AsyncOperation: a coroutine waits until it is done.
namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}
}
