// Stand-in for HOTween's PlugVector3Path: moves a Vector3 member at constant speed along a curved path from its value through the points.
using System;
using Holoville.HOTween.Plugins.Core;
using UnityEngine;

namespace Holoville.HOTween.Plugins
{
	public class PlugVector3Path : ABSTweenPlugin
	{
		/// Samples per path segment for the constant-speed length table.
		const int SamplesPerSegment = 20;

		readonly Vector3[] path;
		Vector3[] points;
		float[] lengths;

		public PlugVector3Path(Vector3[] path, EaseType easeType) : this(path, easeType, false)
		{
		}

		/// Relative paths are offsets from the start value.
		public PlugVector3Path(Vector3[] path, EaseType easeType, bool isRelative) : base(easeType, isRelative)
		{
			this.path = path;
		}

		internal override void Startup()
		{
			Vector3 start = (Vector3)GetValue();
			// The path through the start and the given points, with the first and last points repeated as end controls.
			points = new Vector3[path.Length + 3];
			points[1] = start;
			for (int i = 0; i < path.Length; i++)
			{
				points[i + 2] = isRelative ? start + path[i] : path[i];
			}
			points[0] = points[1];
			points[points.Length - 1] = points[points.Length - 2];
			int segments = points.Length - 3;
			lengths = new float[segments * SamplesPerSegment + 1];
			Vector3 previous = start;
			for (int i = 1; i < lengths.Length; i++)
			{
				Vector3 p = PointAt((float)i / (lengths.Length - 1));
				lengths[i] = lengths[i - 1] + (p - previous).magnitude;
				previous = p;
			}
		}

		internal override void Apply(float factor)
		{
			float f = Math.Max(0f, Math.Min(1f, factor));
			float total = lengths[lengths.Length - 1];
			if (total <= 0f)
			{
				SetValue(PointAt(f));
				return;
			}
			float wanted = f * total;
			int i = 1;
			while (i < lengths.Length - 1 && lengths[i] < wanted)
			{
				i++;
			}
			float span = lengths[i] - lengths[i - 1];
			float within = span > 0f ? (wanted - lengths[i - 1]) / span : 0f;
			SetValue(PointAt((i - 1 + within) / (lengths.Length - 1)));
		}

		/// The point at a fraction of the path's parameter (segments have equal parameter lengths).
		Vector3 PointAt(float t)
		{
			int segments = points.Length - 3;
			float scaled = t * segments;
			int s = Math.Min((int)Math.Floor(scaled), segments - 1);
			float u = scaled - s;
			Vector3 p0 = points[s];
			Vector3 p1 = points[s + 1];
			Vector3 p2 = points[s + 2];
			Vector3 p3 = points[s + 3];
			return 0.5f * (2f * p1 + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * (u * u) + (3f * p1 - p0 - 3f * p2 + p3) * (u * u * u));
		}
	}
}
