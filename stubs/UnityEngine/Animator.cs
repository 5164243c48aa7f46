// Stand-in for the engine's Animator: keeps its parameters and the state each layer was put in, timed by game time; animates nothing.
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		private sealed class LayerState
		{
			public string name;
			public AnimationClip clip;
			public float normalizedTime;
			public float lastTime;
		}

		private readonly Dictionary<int, float> floats = new Dictionary<int, float>();
		private readonly Dictionary<int, int> ints = new Dictionary<int, int>();
		private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
		private readonly HashSet<int> triggers = new HashSet<int>();
		private readonly Dictionary<int, LayerState> layers = new Dictionary<int, LayerState>();

		private float playbackSpeed = 1f;

		public RuntimeAnimatorController runtimeAnimatorController;

		public float speed
		{
			get { return playbackSpeed; }
			set
			{
				foreach (LayerState state in layers.Values)
				{
					Advance(state);
				}
				playbackSpeed = value;
			}
		}

		/// The engine's name hash: the CRC-32 of the UTF-8 name.
		public static int StringToHash(string name)
		{
			byte[] bytes = Encoding.UTF8.GetBytes(name);
			return (int)Crc32.Compute(bytes, 0, bytes.Length);
		}

		public void SetTrigger(string name)
		{
			triggers.Add(StringToHash(name));
		}

		public void SetTrigger(int id)
		{
			triggers.Add(id);
		}

		public void SetBool(string name, bool value)
		{
			bools[StringToHash(name)] = value;
		}

		public void SetBool(int id, bool value)
		{
			bools[id] = value;
		}

		public void SetInteger(string name, int value)
		{
			ints[StringToHash(name)] = value;
		}

		public void SetFloat(int id, float value)
		{
			floats[id] = value;
		}

		public float GetFloat(int id)
		{
			float value;
			return floats.TryGetValue(id, out value) ? value : 0f;
		}

		/// Puts the first layer in the named state ("State" or "Layer.State"), from its start.
		public void Play(string stateName)
		{
			LayerState state = new LayerState();
			state.name = stateName;
			state.clip = new AnimationClip();
			state.clip.name = stateName;
			state.lastTime = Time.time;
			layers[0] = state;
		}

		/// Nothing blends here, so a layer is never between states.
		public bool IsInTransition(int layerIndex)
		{
			return false;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			AnimatorStateInfo info = new AnimatorStateInfo();
			LayerState state;
			if (layers.TryGetValue(layerIndex, out state))
			{
				Advance(state);
				info.stateName = state.name;
				info.nameHash = StringToHash(state.name);
				info.normalizedTime = state.normalizedTime;
				info.length = state.clip.length;
			}
			return info;
		}

		public AnimationInfo[] GetCurrentAnimationClipState(int layerIndex)
		{
			LayerState state;
			if (!layers.TryGetValue(layerIndex, out state))
			{
				return new AnimationInfo[0];
			}
			AnimationInfo info = new AnimationInfo();
			info.clip = state.clip;
			return new AnimationInfo[] { info };
		}

		/// Moves a layer's play time on by the game time since it was last looked at, while the animator runs.
		private void Advance(LayerState state)
		{
			float now = Time.time;
			if (enabled && !isDestroyed && gameObject.activeInHierarchy && state.clip.length > 0f)
			{
				state.normalizedTime += (now - state.lastTime) * playbackSpeed / state.clip.length;
			}
			state.lastTime = now;
		}
	}
}
