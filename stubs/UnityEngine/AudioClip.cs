// Stand-in for the engine's AudioClip: a named blank clip with no samples (length 0, so silence ends at once).
namespace UnityEngine
{
	public class AudioClip : Object
	{
		internal float clipLength;

		public float length
		{
			get { return clipLength; }
		}
	}
}
