// Stand-in for the engine's serialization of scripts: fills the references a scene would have set with blank placeholders, and copies serialized fields when Instantiate clones a hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Serialization
	{
		const BindingFlags DeclaredFields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// How deep placeholders and nested serializable objects go (the engine's own limit is of this order).
		const int MaxDepth = 7;

		static readonly Assembly engineAssembly = typeof(Object).Assembly;

		static bool IsEngineBase(Type t)
		{
			return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform) || t == typeof(GameObject);
		}

		static bool IsList(Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		static bool IsGameStruct(Type t)
		{
			return t.IsValueType && !t.IsPrimitive && !t.IsEnum && t.Assembly != engineAssembly && t.Assembly != typeof(object).Assembly && t.IsDefined(typeof(SerializableAttribute), false);
		}

		static bool IsSerializableType(Type t)
		{
			if (t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			if (t.IsArray || IsList(t))
			{
				Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
				return (!t.IsArray || t.GetArrayRank() == 1) && !element.IsArray && !IsList(element) && IsSerializableType(element);
			}
			return t.IsClass && !t.IsAbstract && !t.IsGenericType && t.IsDefined(typeof(SerializableAttribute), false);
		}

		/// The fields the engine would store for an object of the type: public or [SerializeField] ones of serializable types;
		/// for the stand-ins' own classes, all their state. The engine's base classes keep their state themselves.
		static List<FieldInfo> SerializedFields(Type type, bool gameOnly)
		{
			List<FieldInfo> fields = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
			{
				bool standIn = t.Assembly == engineAssembly;
				if (standIn && gameOnly)
				{
					continue;
				}
				foreach (FieldInfo f in t.GetFields(DeclaredFields))
				{
					if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0 || typeof(Delegate).IsAssignableFrom(f.FieldType))
					{
						continue;
					}
					if (standIn || (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && IsSerializableType(f.FieldType))
					{
						fields.Add(f);
					}
				}
			}
			return fields;
		}

		/// Gives each null serialized field of a game script what a scene would hold: a placeholder object for an object or
		/// component reference, an empty array or list, an empty string, a new serializable object.
		internal static void Fill(Component component, int depth)
		{
			FillObject(component, component, depth);
			ISerializationCallbackReceiver receiver = component as ISerializationCallbackReceiver;
			if (receiver != null)
			{
				try
				{
					receiver.OnAfterDeserialize();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}

		static void FillObject(object target, Component holder, int depth)
		{
			foreach (FieldInfo f in SerializedFields(target.GetType(), true))
			{
				object current = f.GetValue(target);
				if (current != null)
				{
					// A serializable struct of the game holds references of its own: they are filled in place.
					if (IsGameStruct(f.FieldType) && depth < MaxDepth)
					{
						FillObject(current, holder, depth + 1);
						f.SetValue(target, current);
					}
					continue;
				}
				object value = Blank(f.FieldType, f.Name, holder, depth);
				if (value != null)
				{
					f.SetValue(target, value);
				}
			}
		}

		static object Blank(Type type, string name, Component holder, int depth)
		{
			if (type == typeof(string))
			{
				return "";
			}
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (IsList(type))
			{
				return Activator.CreateInstance(type);
			}
			if (type == typeof(GameObject))
			{
				return depth < MaxDepth ? Placeholder(name, holder) : null;
			}
			if (typeof(Component).IsAssignableFrom(type))
			{
				if (type.IsAbstract || IsEngineBase(type) && type != typeof(Transform))
				{
					return null;
				}
				if (type.Assembly != engineAssembly)
				{
					// A script that the object or one of its parents already has stands for itself (no endless placeholder chains).
					for (Transform t = holder.transform; t != null; t = t.parent)
					{
						Component own = t.gameObject.GetComponent(type);
						if (own != null)
						{
							return own;
						}
					}
				}
				if (depth >= MaxDepth)
				{
					return null;
				}
				GameObject go = Placeholder(name, holder);
				if (type == typeof(Transform))
				{
					return go.transform;
				}
				return EngineHost.AddComponent(go, type, depth + 1);
			}
			if (typeof(Object).IsAssignableFrom(type))
			{
				return null;
			}
			if (depth < MaxDepth && type.IsClass)
			{
				object value = Create(type);
				FillObject(value, holder, depth + 1);
				return value;
			}
			return null;
		}

		static GameObject Placeholder(string name, Component holder)
		{
			GameObject go = new GameObject(name);
			go.layer = holder.gameObject.layer;
			go.transform.SetParentRaw(holder.transform);
			return go;
		}

		static object Create(Type type)
		{
			if (type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
			{
				return Activator.CreateInstance(type, true);
			}
			return RuntimeHelpers.GetUninitializedObject(type);
		}

		/// Clones a GameObject with its children and components (references inside the copied hierarchy point to the copies),
		/// or copies an asset. Awake/OnEnable run on the copies once everything is copied.
		internal static Object Instantiate(Object original)
		{
			if (original == null)
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject sourceObject = original as GameObject;
			Component sourceComponent = original as Component;
			if (sourceObject == null && sourceComponent == null)
			{
				Object copy = original.CloneAsset();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			if (sourceObject == null)
			{
				sourceObject = sourceComponent.gameObject;
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject clone;
			EngineHost.Suspend();
			try
			{
				clone = CloneTree(sourceObject, null, map);
				clone.name = sourceObject.name + "(Clone)";
				clone.transform.localPosition = sourceObject.transform.position;
				clone.transform.localRotation = sourceObject.transform.rotation;
				foreach (KeyValuePair<Object, Object> pair in map)
				{
					if (pair.Key is Component && !(pair.Key is Transform))
					{
						CopyComponent((Component)pair.Key, (Component)pair.Value, map);
					}
				}
			}
			finally
			{
				EngineHost.Resume();
			}
			return sourceComponent != null ? map[sourceComponent] : clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.layer = source.layer;
			copy.tag = source.tag;
			copy.selfActive = source.selfActive;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			if (parent != null)
			{
				copy.transform.SetParentRaw(parent);
			}
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform)
				{
					continue;
				}
				Component cc = EngineHost.AddComponentRaw(copy, c.GetType());
				if (c is Behaviour)
				{
					((Behaviour)cc).enabledFlag = ((Behaviour)c).enabledFlag;
				}
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children)
			{
				CloneTree(child.gameObject, copy.transform, map);
			}
			return copy;
		}

		static void CopyComponent(Component source, Component copy, Dictionary<Object, Object> map)
		{
			ISerializationCallbackReceiver receiver = source as ISerializationCallbackReceiver;
			try
			{
				if (receiver != null)
				{
					receiver.OnBeforeSerialize();
				}
				foreach (FieldInfo f in SerializedFields(source.GetType(), false))
				{
					f.SetValue(copy, CopyValue(f.GetValue(source), map, 0));
				}
				if (receiver != null)
				{
					((ISerializationCallbackReceiver)copy).OnAfterDeserialize();
				}
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
		{
			if (value != null && IsGameStruct(value.GetType()) && depth < MaxDepth)
			{
				// A serializable struct of the game is copied field by field, so its references into the copied hierarchy
				// point to the copies.
				object copy = RuntimeHelpers.GetUninitializedObject(value.GetType());
				foreach (FieldInfo f in SerializedFields(value.GetType(), false))
				{
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				}
				return copy;
			}
			if (value == null || value is string || value.GetType().IsValueType)
			{
				return value;
			}
			Object asObject = value as Object;
			if (!ReferenceEquals(asObject, null))
			{
				Object mapped;
				return map.TryGetValue(asObject, out mapped) ? mapped : value;
			}
			Type type = value.GetType();
			if (type.IsArray && type.GetArrayRank() == 1)
			{
				Array source = (Array)value;
				Array copy = Array.CreateInstance(type.GetElementType(), source.Length);
				for (int i = 0; i < source.Length; i++)
				{
					copy.SetValue(CopyValue(source.GetValue(i), map, depth), i);
				}
				return copy;
			}
			if (IsList(type))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in (IList)value)
				{
					copy.Add(CopyValue(item, map, depth));
				}
				return copy;
			}
			if (depth < MaxDepth && IsSerializableType(type))
			{
				object copy = Create(type);
				foreach (FieldInfo f in SerializedFields(type, false))
				{
					f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
				}
				return copy;
			}
			return value;
		}
	}
}
