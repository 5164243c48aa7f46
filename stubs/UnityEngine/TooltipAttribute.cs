// Stand-in for the engine's [Tooltip] attribute (the editor's tooltip of a field); only a marker here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class TooltipAttribute : Attribute
	{
		public readonly string text;

		public TooltipAttribute(string text)
		{
			this.text = text;
		}
	}
}
