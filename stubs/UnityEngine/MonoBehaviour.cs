// Stand-in for the engine's MonoBehaviour: a script whose Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy the frame loop calls, with coroutines and Invoke.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool enableCalled;
		internal bool started;
		internal bool startQueued;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineHost.StartCoroutine(this, routine, null);
		}

		/// Starts the coroutine returned by the named method of this script.
		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine(methodName, null);
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = ScriptMethods.CallForRoutine(this, methodName, value);
			if (routine == null)
			{
				return null;
			}
			return EngineHost.StartCoroutine(this, routine, methodName);
		}

		public void StopCoroutine(Coroutine routine)
		{
			EngineHost.StopCoroutines(this, routine, null, null);
		}

		public void StopCoroutine(IEnumerator routine)
		{
			EngineHost.StopCoroutines(this, null, routine, null);
		}

		/// Stops the coroutines started with StartCoroutine(methodName).
		public void StopCoroutine(string methodName)
		{
			EngineHost.StopCoroutines(this, null, null, methodName);
		}

		public void StopAllCoroutines()
		{
			EngineHost.StopAllCoroutines(this);
		}
	}
}
