// Stand-in for the engine's RuntimeAnimatorController: the state machine asset an Animator runs, in the plain form a prefab file gives it (layers of timed states entered by a parameter, their clips' events); blank when no file describes it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		/// The layers, by index; a layer starts in its first state.
		public List<Layer> layers = new List<Layer>();

		[Serializable]
		public class Layer
		{
			public string name;
			public List<State> states = new List<State>();
		}

		/// A state and its clip: entered from any other state of its layer when its condition parameter (a bool set true, or a
		/// trigger pulled) says so; a looping state is left again when its bool is cleared; any other state plays its clip's
		/// length and then goes back to the layer's first state, unless it holds its last frame.
		[Serializable]
		public class State
		{
			public string name;
			public string condition;
			public float length;
			public bool loop;
			public bool hold;
			/// The clip's events: each calls its function on the animator's object when the clip plays past its time.
			public List<Event> events = new List<Event>();
		}

		/// An animation event: the function (with its int parameter) called at a time (seconds) of the clip.
		[Serializable]
		public class Event
		{
			public float time;
			public string function;
			public int intParameter;
		}
	}
}
