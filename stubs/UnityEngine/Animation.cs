// Stand-in for the engine's legacy Animation: keeps its clips by name and which one is playing; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playingName;

		/// The clip Play() plays.
		public AnimationClip clip;

		/// The state of the clip added under the name, or null.
		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.clip = clip;
			states[newName] = state;
		}

		/// Plays the default clip; false when there is none.
		public bool Play()
		{
			if (clip == null)
			{
				return false;
			}
			if (this[clip.name] == null)
			{
				AddClip(clip, clip.name);
			}
			return Play(clip.name, PlayMode.StopSameLayer);
		}

		/// Plays the clip added under the name from where its state's time is; false when there is none.
		public bool Play(string animation, PlayMode mode)
		{
			AnimationState state = this[animation];
			if (state == null)
			{
				return false;
			}
			playingName = animation;
			return true;
		}

		/// Puts every clip back to its start.
		public void Rewind()
		{
			foreach (AnimationState state in states.Values)
			{
				state.time = 0f;
			}
		}

		public void Stop()
		{
			AnimationState state = playingName != null ? this[playingName] : null;
			if (state != null)
			{
				state.time = 0f;
			}
			playingName = null;
		}
	}
}
