// Stand-in for the engine's UnityEngine.Object: name, destruction at the end of the frame, cloning, finding, and the engine's null rules.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextInstanceId = 1;

		string objectName;
		int instanceId;

		/// Set once the object is destroyed; from then on it compares equal to null.
		internal bool isDestroyed;

		public Object()
		{
			instanceId = nextInstanceId++;
		}

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public int GetInstanceID()
		{
			return instanceId;
		}

		/// "null" once destroyed, as in the engine.
		public override string ToString()
		{
			if (isDestroyed)
			{
				return "null";
			}
			return name + " (" + GetType().FullName + ")";
		}

		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (ReferenceEquals(o, null) && other != null)
			{
				return false;
			}
			return CompareObjects(this, o);
		}

		public override int GetHashCode()
		{
			return instanceId;
		}

		static bool CompareObjects(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.isDestroyed;
			bool bNull = ReferenceEquals(b, null) || b.isDestroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator ==(Object a, Object b) { return CompareObjects(a, b); }
		public static bool operator !=(Object a, Object b) { return !CompareObjects(a, b); }
		public static implicit operator bool(Object o) { return !CompareObjects(o, null); }

		/// Destroys the object at the end of the current frame.
		public static void Destroy(Object obj)
		{
			EngineHost.ScheduleDestroy(obj, 0f);
		}

		/// Destroys the object at the end of the frame in which t seconds (game time) have passed.
		public static void Destroy(Object obj, float t)
		{
			EngineHost.ScheduleDestroy(obj, t);
		}

		/// The engine's older name for Destroy.
		public static void DestroyObject(Object obj)
		{
			EngineHost.ScheduleDestroy(obj, 0f);
		}

		public static void DestroyImmediate(Object obj)
		{
			EngineHost.DestroyNow(obj);
		}

		/// Keeps the root object (and its children) through scene loads.
		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (ReferenceEquals(go, null) && target is Component)
			{
				go = ((Component)target).gameObject;
			}
			if (go == null)
			{
				return;
			}
			if (go.transform.parent != null)
			{
				Debug.LogWarning("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects.");
				return;
			}
			go.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			return Serialization.Instantiate(original);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object clone = Serialization.Instantiate(original);
			Transform t = clone is GameObject ? ((GameObject)clone).transform : clone is Component ? ((Component)clone).transform : null;
			if (t != null)
			{
				t.position = position;
				t.rotation = rotation;
			}
			return clone;
		}

		/// The first active object of the type (components on active GameObjects, or active GameObjects).
		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return (T)FindObjectOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in EngineHost.sceneObjects.ToArray())
			{
				if (go.isDestroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c))
					{
						found.Add(c);
					}
				}
			}
			return found.ToArray();
		}

		/// A copy of an asset (not a GameObject or component) for Instantiate.
		internal Object CloneAsset()
		{
			Object copy = (Object)MemberwiseClone();
			copy.instanceId = nextInstanceId++;
			return copy;
		}
	}
}
