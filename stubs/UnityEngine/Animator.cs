// Stand-in for the engine's Animator: keeps its parameters and the state each layer is in, timed by game time; with a controller that describes its states it moves between them as the parameters and clip lengths say and calls their clips' events; animates nothing.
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
			/// The play time up to which the clip's events were called.
			public float eventTime;
			/// The controller's state the layer is in (null for a state put by Play).
			public RuntimeAnimatorController.State controllerState;
			/// The frame the controller last moved the layer on.
			public int frame = -1;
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
			LayerState state = Run(layerIndex);
			if (state != null)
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
			LayerState state = Run(layerIndex);
			if (state == null)
			{
				return new AnimationInfo[0];
			}
			AnimationInfo info = new AnimationInfo();
			info.clip = state.clip;
			return new AnimationInfo[] { info };
		}

		/// The layer's state, moved on (once a frame) as the controller says when it describes the layer; null for a layer in no state.
		private LayerState Run(int layerIndex)
		{
			LayerState state;
			layers.TryGetValue(layerIndex, out state);
			RuntimeAnimatorController.Layer layer = runtimeAnimatorController != null && layerIndex < runtimeAnimatorController.layers.Count ? runtimeAnimatorController.layers[layerIndex] : null;
			if (layer == null || layer.states.Count == 0 || state != null && state.controllerState == null)
			{
				return state;
			}
			if (state == null)
			{
				state = Enter(layerIndex, layer, layer.states[0]);
			}
			if (state.frame == EngineHost.frameCount)
			{
				return state;
			}
			state.frame = EngineHost.frameCount;
			Advance(state);
			RuntimeAnimatorController.State current = state.controllerState;
			FireEvents(state);
			// A trigger pulled for the state the layer is already in is taken up by it.
			Wants(current.condition);
			if (!current.loop && !current.hold && state.normalizedTime >= 1f)
			{
				return Enter(layerIndex, layer, layer.states[0]);
			}
			bool set;
			if (current.loop && current != layer.states[0] && !string.IsNullOrEmpty(current.condition) && bools.TryGetValue(StringToHash(current.condition), out set) && !set)
			{
				return Enter(layerIndex, layer, layer.states[0]);
			}
			foreach (RuntimeAnimatorController.State next in layer.states)
			{
				if (next != current && Wants(next.condition))
				{
					return Enter(layerIndex, layer, next);
				}
			}
			return state;
		}

		/// Whether the parameter asks for its state: a bool set true, or a trigger pulled (which the state then takes up).
		private bool Wants(string condition)
		{
			if (string.IsNullOrEmpty(condition))
			{
				return false;
			}
			int id = StringToHash(condition);
			bool value;
			return bools.TryGetValue(id, out value) && value || triggers.Remove(id);
		}

		private LayerState Enter(int layerIndex, RuntimeAnimatorController.Layer layer, RuntimeAnimatorController.State controllerState)
		{
			LayerState state = new LayerState();
			state.name = layer.name + "." + controllerState.name;
			state.clip = new AnimationClip();
			state.clip.name = controllerState.name;
			state.clip.clipLength = controllerState.length;
			state.lastTime = Time.time;
			state.controllerState = controllerState;
			state.frame = EngineHost.frameCount;
			layers[layerIndex] = state;
			return state;
		}

		/// Calls the events of the state's clip that its play time has passed since they were last looked at.
		private void FireEvents(LayerState state)
		{
			float from = state.eventTime;
			float to = state.normalizedTime;
			state.eventTime = to;
			foreach (RuntimeAnimatorController.Event animationEvent in state.controllerState.events)
			{
				float at = state.clip.length > 0f ? animationEvent.time / state.clip.length : 0f;
				if (at > from && at <= to)
				{
					gameObject.SendMessage(animationEvent.function, animationEvent.intParameter, SendMessageOptions.DontRequireReceiver);
				}
			}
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
