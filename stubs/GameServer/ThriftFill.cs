// Stand-in for the game server's message building: completes Thrift messages so they write in full.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Thrift.Protocol;

namespace GameServer
{
	/// <summary>
	/// Completes a Thrift message before it is written, as the server's own builders would: every
	/// list, map and array left null becomes an empty one, a required string left null becomes
	/// empty (the binary protocol cannot write a null string), and the __isset flag of each
	/// optional field that holds a value is set, so the field goes on the wire. Optional strings
	/// and structs left null stay absent. Runs through nested messages, map values and list items,
	/// but not into a message marked Partial.
	/// </summary>
	public static class ThriftFill
	{
		private const BindingFlags Instance = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		public static T Complete<T>(T message) where T : TBase
		{
			Complete(message, new HashSet<object>(ReferenceEqualityComparer.Instance));
			return message;
		}

		/// <summary>Marks a message that goes with only the fields it holds (a profile's changed sections).</summary>
		public static T Partial<T>(T message) where T : TBase
		{
			partial.AddOrUpdate(message, null);
			return message;
		}

		private static readonly ConditionalWeakTable<object, object> partial = new ConditionalWeakTable<object, object>();

		private static void Complete(object message, HashSet<object> done)
		{
			if (message == null || partial.TryGetValue(message, out _) || !done.Add(message))
			{
				return;
			}
			Type type = message.GetType();
			FieldInfo issetField = type.GetField("__isset", Instance);
			object isset = issetField != null ? issetField.GetValue(message) : null;
			foreach (FieldInfo field in AllFields(type))
			{
				if (field.Name == "__isset" || field.FieldType.IsSubclassOf(typeof(Delegate)))
				{
					continue;
				}
				string name = field.Name.TrimStart('_');
				FieldInfo flag = isset != null ? isset.GetType().GetField(name) : null;
				object value = field.GetValue(message);
				if (value == null)
				{
					value = EmptyValue(field.FieldType, flag != null);
					if (value != null)
					{
						field.SetValue(message, value);
					}
				}
				if (flag != null && value != null)
				{
					flag.SetValue(isset, true);
				}
				Visit(value, done);
			}
			if (issetField != null)
			{
				issetField.SetValue(message, isset);
			}
		}

		/// <summary>
		/// The empty value a missing field takes: an empty array, list or map, or (for a required
		/// field only) an empty string; null for anything else.
		/// </summary>
		private static object EmptyValue(Type type, bool optional)
		{
			if (type.IsArray)
			{
				return Array.CreateInstance(type.GetElementType(), 0);
			}
			if (type.IsGenericType && !type.IsAbstract && !type.IsInterface && (typeof(IDictionary).IsAssignableFrom(type) || typeof(IList).IsAssignableFrom(type) || IsHashSet(type)))
			{
				return Activator.CreateInstance(type);
			}
			if (type == typeof(string) && !optional)
			{
				return string.Empty;
			}
			return null;
		}

		private static bool IsHashSet(Type type)
		{
			return type.GetGenericTypeDefinition() == typeof(HashSet<>);
		}

		private static void Visit(object value, HashSet<object> done)
		{
			if (value == null || value is string)
			{
				return;
			}
			if (value is TBase)
			{
				Complete(value, done);
				return;
			}
			IDictionary map = value as IDictionary;
			if (map != null)
			{
				foreach (object item in map.Values)
				{
					Visit(item, done);
				}
				return;
			}
			IEnumerable items = value as IEnumerable;
			if (items != null)
			{
				foreach (object item in items)
				{
					Visit(item, done);
				}
			}
		}

		/// <summary>
		/// The type's fields and those of its base classes (private ones of a base class are only
		/// found on the base).
		/// </summary>
		private static IEnumerable<FieldInfo> AllFields(Type type)
		{
			HashSet<string> seen = new HashSet<string>();
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(Instance | BindingFlags.DeclaredOnly))
				{
					if (seen.Add(field.Name))
					{
						yield return field;
					}
				}
			}
		}
	}
}
