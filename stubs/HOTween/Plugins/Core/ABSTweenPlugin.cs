// Stand-in for HOTween's ABSTweenPlugin: tweens one field or property of a tween's target, found by name.
using System;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween.Plugins.Core
{
	public abstract class ABSTweenPlugin
	{
		const BindingFlags MemberFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal readonly bool isRelative;

		/// The plugin's own ease; when not given, the tween's ease is used.
		internal readonly EaseType? easeType;

		protected object target;
		PropertyInfo property;
		FieldInfo field;

		protected ABSTweenPlugin(EaseType? easeType, bool isRelative)
		{
			this.easeType = easeType;
			this.isRelative = isRelative;
		}

		/// The type of the tweened member (after Bind).
		protected Type valueType
		{
			get { return property != null ? property.PropertyType : field.FieldType; }
		}

		/// Finds the member of the target to tween; false (with a warning) when the target has no such readable, writable one.
		internal virtual bool Bind(object target, string propName)
		{
			this.target = target;
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				PropertyInfo p = t.GetProperty(propName, MemberFlags | BindingFlags.DeclaredOnly);
				if (p != null && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
				{
					property = p;
					break;
				}
				FieldInfo f = t.GetField(propName, MemberFlags | BindingFlags.DeclaredOnly);
				if (f != null && !f.IsInitOnly)
				{
					field = f;
					break;
				}
			}
			if (property == null && field == null)
			{
				Debug.LogWarning("HOTween: " + target.GetType().Name + " has no property or field named '" + propName + "' to tween");
				return false;
			}
			return true;
		}

		protected object GetValue()
		{
			return property != null ? property.GetValue(target, null) : field.GetValue(target);
		}

		protected void SetValue(object value)
		{
			if (property != null)
			{
				property.SetValue(target, value, null);
			}
			else
			{
				field.SetValue(target, value);
			}
		}

		/// Reads the start value from the target (when the tween first runs) and works out the end value.
		internal abstract void Startup();

		/// Sets the member to the value at the eased fraction (0 = start, 1 = end).
		internal abstract void Apply(float factor);
	}
}
