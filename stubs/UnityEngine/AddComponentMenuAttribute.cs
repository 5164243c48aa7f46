// Stand-in for the engine's [AddComponentMenu] attribute (the editor's menu entry of a script); only a marker here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenuAttribute : Attribute
	{
		public readonly string menuName;

		public AddComponentMenuAttribute(string menuName)
		{
			this.menuName = menuName;
		}
	}
}
