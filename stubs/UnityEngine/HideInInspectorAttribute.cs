// Stand-in for the engine's [HideInInspector] attribute (hides a field from the editor); only a marker here.
using System;

namespace UnityEngine
{
	public sealed class HideInInspectorAttribute : Attribute
	{
	}
}
