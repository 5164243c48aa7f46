// Stand-in for the engine's player loop, for the program that plays the game: runs frames, loads scenes through a factory, sets the data paths, and keeps the scene's objects, coroutines and pending destroys.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineHost
	{
		sealed class PendingDestroy
		{
			public Object target;
			public float time;
		}

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<MonoBehaviour> startQueue = new List<MonoBehaviour>();
		static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
		static readonly List<GameObject> suspended = new List<GameObject>();
		static int suspendDepth;
		static readonly List<KeyValuePair<string, bool>> pendingScenes = new List<KeyValuePair<string, bool>>();

		/// Frames run so far.
		internal static int frameCount;

		/// Seconds of unscaled time each frame advances; the same every frame, so runs repeat exactly.
		public static float frameStep = 1f / 30f;

		/// Builds a scene's objects from its name (the player's table of scene controllers); returns the scene's root object.
		public static Func<string, GameObject> sceneFactory;

		/// Set by Application.Quit: the player should stop running frames (a test's new start clears it).
		public static bool quitRequested { get; set; }

		/// The name of the scene loaded last.
		public static string currentScene { get; private set; }

		/// Sets the folders behind Application.persistentDataPath and Application.streamingAssetsPath.
		public static void SetDataPaths(string persistentDataPath, string streamingAssetsPath)
		{
			Application.persistentDataPath = persistentDataPath;
			Application.streamingAssetsPath = streamingAssetsPath;
		}

		/// Loads a scene now: destroys the objects not kept with DontDestroyOnLoad and asks the factory for the new ones.
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject go in sceneObjects.ToArray())
			{
				if (!go.isDestroyed && ReferenceEquals(go.transform.parentTransform, null) && !go.keepOnLoad)
				{
					DestroyNow(go);
				}
			}
			currentScene = sceneName;
			if (sceneFactory != null)
			{
				sceneFactory(sceneName);
			}
		}

		/// Asks for a scene load at the end of the current frame (SceneManager.LoadScene); an additive one keeps the objects there.
		internal static void RequestScene(string sceneName, bool additive)
		{
			pendingScenes.Add(new KeyValuePair<string, bool>(sceneName, additive));
		}

		static void RunSceneLoads()
		{
			while (pendingScenes.Count > 0)
			{
				KeyValuePair<string, bool> request = pendingScenes[0];
				pendingScenes.RemoveAt(0);
				if (!request.Value)
				{
					LoadScene(request.Key);
				}
				else if (sceneFactory != null)
				{
					sceneFactory(request.Key);
				}
			}
		}

		/// Runs one frame: Start for new scripts, Update, coroutines, LateUpdate, end-of-frame coroutines, pending destroys, pending scene loads.
		public static void RunFrame()
		{
			frameCount++;
			Time.Advance(frameStep);
			RunStarts();
			Physics.Step();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && mb.enableCalled && !mb.isDestroyed)
				{
					ScriptMethods.Call(mb, "Update");
				}
			}
			RunCoroutines(false);
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.started && mb.enableCalled && !mb.isDestroyed)
				{
					ScriptMethods.Call(mb, "LateUpdate");
				}
			}
			RunCoroutines(true);
			RunDestroys();
			RunSceneLoads();
			Input.EndFrame();
		}

		/// The objects at the top of the scene tree (including those kept with DontDestroyOnLoad).
		public static GameObject[] GetRootObjects()
		{
			return sceneObjects.FindAll(go => !go.isDestroyed && ReferenceEquals(go.transform.parentTransform, null)).ToArray();
		}

		/// Adds a script as a scene would hold it: its null serialized references get blank placeholder objects before its Awake.
		public static Component AddFilledComponent(GameObject go, Type componentType)
		{
			return AddComponent(go, componentType, 0);
		}

		/// Gives the null serialized references of a component blank placeholder objects (children of its object).
		public static void FillSerializedFields(Component component)
		{
			Suspend();
			try
			{
				Serialization.Fill(component, 0);
			}
			finally
			{
				Resume();
			}
		}

		/// Adds a component; with fillDepth 0 or more its serialized references are filled first (placeholders at that depth).
		internal static Component AddComponent(GameObject go, Type componentType, int fillDepth)
		{
			Suspend();
			Component c = null;
			try
			{
				foreach (RequireComponent required in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				{
					if (go.GetComponent(required.m_Type0) == null)
					{
						AddComponent(go, required.m_Type0, fillDepth);
					}
				}
				c = AddComponentRaw(go, componentType);
				if (fillDepth >= 0)
				{
					Serialization.Fill(c, fillDepth);
				}
			}
			finally
			{
				Resume();
			}
			return c;
		}

		/// Creates and attaches a component without calling anything on it yet.
		internal static Component AddComponentRaw(GameObject go, Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour)
			{
				behaviours.Add((MonoBehaviour)c);
				NoteChange(go);
			}
			return c;
		}

		/// Holds back Awake/OnEnable while a group of objects is put together.
		internal static void Suspend()
		{
			suspendDepth++;
		}

		internal static void Resume()
		{
			suspendDepth--;
			if (suspendDepth > 0)
			{
				return;
			}
			while (suspended.Count > 0)
			{
				GameObject[] waiting = suspended.ToArray();
				suspended.Clear();
				foreach (GameObject go in waiting)
				{
					RefreshActivation(go, false);
				}
			}
		}

		static void NoteChange(GameObject go)
		{
			if (suspendDepth > 0)
			{
				if (!suspended.Exists(x => ReferenceEquals(x, go)))
				{
					suspended.Add(go);
				}
				return;
			}
			RefreshActivation(go, false);
		}

		/// Brings the scripts of an object (and its children) in line with its active state.
		internal static void RefreshActivation(GameObject go, bool withChildren)
		{
			if (go.isDestroyed)
			{
				return;
			}
			if (suspendDepth > 0)
			{
				if (!suspended.Exists(x => ReferenceEquals(x, go)))
				{
					suspended.Add(go);
				}
				if (!withChildren)
				{
					return;
				}
			}
			else
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour)
					{
						RefreshBehaviour((MonoBehaviour)c);
					}
				}
			}
			if (withChildren)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					RefreshActivation(child.gameObject, true);
				}
			}
		}

		/// Calls Awake, OnEnable or OnDisable on a script as its enabled flag and its object's active state require.
		internal static void RefreshBehaviour(MonoBehaviour mb)
		{
			if (mb.isDestroyed || mb.gameObject.dying)
			{
				return;
			}
			if (suspendDepth > 0)
			{
				NoteChange(mb.gameObject);
				return;
			}
			bool active = mb.gameObject.activeInHierarchy;
			if (active && !mb.awoken)
			{
				mb.awoken = true;
				ScriptMethods.Call(mb, "Awake");
				if (mb.isDestroyed)
				{
					return;
				}
				active = mb.gameObject.activeInHierarchy;
			}
			bool wanted = active && mb.enabled;
			if (wanted && !mb.enableCalled)
			{
				mb.enableCalled = true;
				if (!mb.started && !mb.startQueued)
				{
					mb.startQueued = true;
					startQueue.Add(mb);
				}
				ScriptMethods.Call(mb, "OnEnable");
			}
			else if (!wanted && mb.enableCalled)
			{
				mb.enableCalled = false;
				ScriptMethods.Call(mb, "OnDisable");
			}
			if (!active)
			{
				StopAllCoroutines(mb);
			}
		}

		static void RunStarts()
		{
			while (startQueue.Count > 0)
			{
				MonoBehaviour[] waiting = startQueue.ToArray();
				startQueue.Clear();
				foreach (MonoBehaviour mb in waiting)
				{
					mb.startQueued = false;
					if (mb.isDestroyed || mb.started)
					{
						continue;
					}
					if (!mb.enableCalled)
					{
						continue;
					}
					mb.started = true;
					IEnumerator routine = ScriptMethods.Call(mb, "Start") as IEnumerator;
					if (routine != null && !mb.isDestroyed)
					{
						StartCoroutine(mb, routine, null);
					}
				}
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine(owner, routine, methodName);
			coroutines.Add(c);
			c.Step();
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Coroutine coroutine, IEnumerator routine, string methodName)
		{
			foreach (Coroutine c in coroutines)
			{
				if (ReferenceEquals(c.owner, owner) && (coroutine != null && c == coroutine || routine != null && c.routine == routine || methodName != null && c.methodName == methodName))
				{
					c.finished = true;
				}
			}
		}

		internal static void StopAllCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
			{
				if (ReferenceEquals(c.owner, owner))
				{
					c.finished = true;
				}
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.finished)
				{
					continue;
				}
				bool ready = endOfFrame ? c.wait == Coroutine.Wait.EndOfFrame && c.yieldFrame <= frameCount : c.IsReady(frameCount);
				if (ready)
				{
					c.Step();
				}
			}
			coroutines.RemoveAll(c => c.finished);
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			if (ReferenceEquals(target, null))
			{
				return;
			}
			destroys.Add(new PendingDestroy { target = target, time = Time.time + delay });
		}

		static void RunDestroys()
		{
			while (true)
			{
				List<PendingDestroy> due = destroys.FindAll(d => Time.time >= d.time);
				if (due.Count == 0)
				{
					return;
				}
				destroys.RemoveAll(d => due.Contains(d));
				foreach (PendingDestroy d in due)
				{
					DestroyNow(d.target);
				}
			}
		}

		/// Destroys an object at once: OnDisable and OnDestroy on its scripts (and its children's), then it counts as null.
		internal static void DestroyNow(Object target)
		{
			if (ReferenceEquals(target, null) || target.isDestroyed)
			{
				return;
			}
			if (target is GameObject)
			{
				DestroyGameObject((GameObject)target);
			}
			else if (target is Transform)
			{
				Debug.LogError("Can't destroy Transform component of '" + target.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead.");
			}
			else if (target is Component)
			{
				Component c = (Component)target;
				if (c is MonoBehaviour)
				{
					EndBehaviour((MonoBehaviour)c);
				}
				c.owner.components.RemoveAll(x => ReferenceEquals(x, c));
				c.isDestroyed = true;
			}
			else
			{
				target.isDestroyed = true;
			}
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.dying)
			{
				return;
			}
			List<GameObject> all = new List<GameObject>();
			CollectTree(go, all);
			foreach (GameObject g in all)
			{
				g.dying = true;
			}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.enableCalled)
					{
						mb.enableCalled = false;
						ScriptMethods.Call(mb, "OnDisable");
					}
				}
			}
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && mb.awoken)
					{
						mb.awoken = false;
						ScriptMethods.Call(mb, "OnDestroy");
					}
				}
			}
			go.transform.SetParentRaw(null);
			foreach (GameObject g in all)
			{
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour)
					{
						behaviours.RemoveAll(x => ReferenceEquals(x, c));
						StopAllCoroutines((MonoBehaviour)c);
					}
					c.isDestroyed = true;
				}
				g.isDestroyed = true;
				sceneObjects.RemoveAll(x => ReferenceEquals(x, g));
			}
		}

		static void CollectTree(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform child in go.transform.children)
			{
				CollectTree(child.gameObject, all);
			}
		}

		static void EndBehaviour(MonoBehaviour mb)
		{
			if (mb.enableCalled)
			{
				mb.enableCalled = false;
				ScriptMethods.Call(mb, "OnDisable");
			}
			if (mb.awoken)
			{
				mb.awoken = false;
				ScriptMethods.Call(mb, "OnDestroy");
			}
			behaviours.RemoveAll(x => ReferenceEquals(x, mb));
			StopAllCoroutines(mb);
		}
	}
}
