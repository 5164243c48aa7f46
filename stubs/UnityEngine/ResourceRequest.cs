// Stand-in for the engine's ResourceRequest: the answer of Resources.LoadAsync, done at once.
namespace UnityEngine
{
	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}
}
