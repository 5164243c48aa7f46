// Stand-in for the engine's [ExecuteInEditMode] attribute (runs a script in the editor too); only a marker here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute
	{
	}
}
