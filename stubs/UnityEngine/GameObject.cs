// Stand-in for the engine's GameObject: a named, tagged, layered holder of components with active flags, in the scene's object list.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		internal bool dying;
		internal bool selfActive = true;
		Transform ownTransform;

		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			EngineHost.sceneObjects.Add(this);
			ownTransform = (Transform)AddComponent(typeof(Transform));
		}

		public Transform transform
		{
			get { return ownTransform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		/// Marks the object as not moving (a hint for the engine's batching; kept only).
		public bool isStatic;

		/// The object's Collider (the engine's old shortcut for GetComponent).
		public Collider collider
		{
			get { return GetComponent<Collider>(); }
		}

		public ParticleSystem particleSystem
		{
			get { return GetComponent<ParticleSystem>(); }
		}

		public bool activeSelf
		{
			get { return selfActive; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!selfActive)
				{
					return false;
				}
				Transform parent = ownTransform.parentTransform;
				return ReferenceEquals(parent, null) || parent.gameObject.activeInHierarchy;
			}
		}

		/// Activates or deactivates the object; components under it get Awake/OnEnable or OnDisable as their state changes.
		public void SetActive(bool value)
		{
			if (selfActive == value)
			{
				return;
			}
			selfActive = value;
			EngineHost.RefreshActivation(this, true);
		}

		public Component AddComponent(Type componentType)
		{
			return EngineHost.AddComponent(this, componentType, -1);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component[] GetComponents(Type type)
		{
			return components.FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
				{
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		/// The first component of the type on this object or its active children, depth first.
		public Component GetComponentInChildren(Type type)
		{
			return GetComponentInChildren(type, false);
		}

		public Component GetComponentInChildren(Type type, bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return null;
			}
			Component own = GetComponent(type);
			if (own != null)
			{
				return own;
			}
			foreach (Transform child in ownTransform.children)
			{
				Component found = child.gameObject.GetComponentInChildren(type, includeInactive);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			return (T)(object)GetComponentInChildren(typeof(T), false);
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			return GetComponentsInChildren(type, false);
		}

		public Component[] GetComponentsInChildren(Type type, bool includeInactive)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(type, includeInactive, found);
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<Component> found = new List<Component>();
			CollectInChildren(typeof(T), includeInactive, found);
			T[] result = new T[found.Count];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (T)(object)found[i];
			}
			return result;
		}

		void CollectInChildren(Type type, bool includeInactive, List<Component> found)
		{
			if (!includeInactive && !activeInHierarchy)
			{
				return;
			}
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					found.Add(c);
				}
			}
			foreach (Transform child in ownTransform.children)
			{
				child.gameObject.CollectInChildren(type, includeInactive, found);
			}
		}

		/// The first component of the type on this object or its parents (active objects only).
		public T GetComponentInParent<T>()
		{
			for (Transform t = ownTransform; !ReferenceEquals(t, null); t = t.parentTransform)
			{
				if (!t.gameObject.activeInHierarchy)
				{
					continue;
				}
				Component c = t.gameObject.GetComponent(typeof(T));
				if (c != null)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		/// Calls the named method on every script of this object that has it (none if the object is inactive).
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour && !c.isDestroyed && ScriptMethods.SendTo((MonoBehaviour)c, methodName, value))
				{
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		/// A new object with the shape's mesh (a one-unit quad facing -z), a MeshRenderer and a MeshCollider.
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			GameObject go = new GameObject(type.ToString());
			Mesh mesh = new Mesh();
			mesh.name = type.ToString();
			mesh.vertices = new Vector3[] { new Vector3(-0.5f, -0.5f, 0f), new Vector3(0.5f, -0.5f, 0f), new Vector3(-0.5f, 0.5f, 0f), new Vector3(0.5f, 0.5f, 0f) };
			mesh.uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
			mesh.triangles = new int[] { 0, 3, 1, 3, 0, 2 };
			go.AddComponent<MeshFilter>().mesh = mesh;
			go.AddComponent<MeshRenderer>();
			go.AddComponent<MeshCollider>();
			return go;
		}

		/// The active object at the path ("a/b/c" from a root) or with the name.
		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string path = name.TrimStart('/');
				int slash = path.IndexOf('/');
				string rootName = slash < 0 ? path : path.Substring(0, slash);
				foreach (GameObject go in EngineHost.sceneObjects.ToArray())
				{
					if (go.isDestroyed || !ReferenceEquals(go.transform.parentTransform, null) || go.name != rootName)
					{
						continue;
					}
					Transform found = slash < 0 ? go.transform : go.transform.Find(path.Substring(slash + 1));
					if (found != null && found.gameObject.activeInHierarchy)
					{
						return found.gameObject;
					}
				}
				return null;
			}
			foreach (GameObject go in EngineHost.sceneObjects.ToArray())
			{
				if (!go.isDestroyed && go.name == name && go.activeInHierarchy)
				{
					return go;
				}
			}
			return null;
		}
	}
}
