// Stand-in for the engine's script messaging: finds a script's methods by name (any visibility, as the engine does) and calls them, logging what they throw.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class ScriptMethods
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> cache = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		/// The methods of the name on the type and its bases, most derived first (one per parameter count).
		static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!cache.TryGetValue(type, out byName))
			{
				byName = new Dictionary<string, MethodInfo[]>();
				cache[type] = byName;
			}
			MethodInfo[] found;
			if (!byName.TryGetValue(name, out found))
			{
				List<MethodInfo> list = new List<MethodInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(Flags))
					{
						if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1
							&& !list.Exists(x => x.GetParameters().Length == m.GetParameters().Length))
						{
							list.Add(m);
						}
					}
				}
				found = list.ToArray();
				byName[name] = found;
			}
			return found;
		}

		static MethodInfo FindNoArgs(Type type, string name)
		{
			foreach (MethodInfo m in Find(type, name))
			{
				if (m.GetParameters().Length == 0)
				{
					return m;
				}
			}
			return null;
		}

		/// Calls a lifecycle method (Awake, Start, Update…) if the script has one; a returned IEnumerator is passed back.
		internal static object Call(MonoBehaviour target, string name)
		{
			MethodInfo m = FindNoArgs(target.GetType(), name);
			if (m == null)
			{
				return null;
			}
			return Invoke(target, m, null);
		}

		static object Invoke(MonoBehaviour target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			return null;
		}

		/// Calls the named method for SendMessage: one taking the value, or one taking nothing.
		internal static bool SendTo(MonoBehaviour target, string name, object value)
		{
			MethodInfo[] methods = Find(target.GetType(), name);
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{
					Invoke(target, m, new object[] { value });
					return true;
				}
			}
			foreach (MethodInfo m in methods)
			{
				if (m.GetParameters().Length == 0)
				{
					Invoke(target, m, null);
					return true;
				}
			}
			return false;
		}

		/// Calls the named method for StartCoroutine(string) and returns its IEnumerator.
		internal static IEnumerator CallForRoutine(MonoBehaviour target, string name, object value)
		{
			foreach (MethodInfo m in Find(target.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && (ps.Length == 0 || ps.Length == 1 && (value == null || ps[0].ParameterType.IsInstanceOfType(value))))
				{
					return (IEnumerator)m.Invoke(target, ps.Length == 0 ? null : new object[] { value });
				}
			}
			Debug.LogError("Coroutine '" + name + "' couldn't be started!");
			return null;
		}
	}
}
