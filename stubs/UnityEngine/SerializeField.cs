// Stand-in for the engine's [SerializeField] attribute (stores a private field with the object); only a marker here.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}
}
