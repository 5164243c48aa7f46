// Stand-in for the engine's [Header] attribute (the editor's heading above a field); only a marker here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}
}
