// Stand-in for the engine's AnimatorStateInfo: the state an Animator layer is in, and how far it has played.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		internal string stateName;

		/// The hash of the state's name as it was played (Animator.StringToHash).
		public int nameHash { get; internal set; }

		/// Play time in lengths of the state: 0 at the start, 1 at the end of the first pass.
		public float normalizedTime { get; internal set; }

		/// Seconds of one pass of the state.
		public float length { get; internal set; }

		/// True for the state's name, with or without its layer's "Layer." prefix.
		public bool IsName(string name)
		{
			if (string.IsNullOrEmpty(stateName) || string.IsNullOrEmpty(name))
			{
				return false;
			}
			return name == stateName || stateName.EndsWith("." + name) || name.EndsWith("." + stateName);
		}
	}
}
