// Replacement for the spline package's Spline: a Catmull-Rom curve through its control points, measured by arc length from a table of samples.
using System.Collections.Generic;
using UnityEngine;

public class Spline : BaseSpline
{
	/// Samples per segment for the arc-length table.
	private const int SamplesPerSegment = 16;

	private readonly Vector3[] points;
	/// Curve parameter (segment index plus fraction) of each sample.
	private readonly float[] sampleParams;
	/// Arc length from the start to each sample.
	private readonly float[] sampleLengths;

	public Spline(IList<Vector3> controlPoints)
	{
		points = new Vector3[controlPoints.Count];
		controlPoints.CopyTo(points, 0);

		int segments = Mathf.Max(points.Length - 1, 0);
		int samples = segments * SamplesPerSegment + 1;
		sampleParams = new float[samples];
		sampleLengths = new float[samples];
		Vector3 previous = points.Length > 0 ? points[0] : Vector3.zero;
		for (int i = 1; i < samples; i++)
		{
			float t = (float)i / SamplesPerSegment;
			Vector3 point = Evaluate(t);
			sampleParams[i] = t;
			sampleLengths[i] = sampleLengths[i - 1] + Vector3.Distance(previous, point);
			previous = point;
		}
	}

	public override float Length
	{
		get { return sampleLengths[sampleLengths.Length - 1]; }
	}

	internal override Vector3 PointAt(float distance)
	{
		if (points.Length == 0)
		{
			return Vector3.zero;
		}
		return Evaluate(ParamAt(distance));
	}

	internal override Vector3 TangentAt(float distance)
	{
		if (points.Length < 2)
		{
			return Vector3.zero;
		}
		float t = ParamAt(distance);
		Vector3 tangent = Derivative(t);
		if (tangent.sqrMagnitude < 1e-12f)
		{
			// Coincident control points: fall back to the segment's chord.
			int segment = Mathf.Min((int)t, points.Length - 2);
			tangent = points[segment + 1] - points[segment];
		}
		return tangent.normalized;
	}

	/// The curve parameter at an arc-length distance, by the sample table.
	private float ParamAt(float distance)
	{
		int low = 0;
		int high = sampleLengths.Length - 1;
		if (distance <= 0f || high == 0)
		{
			return 0f;
		}
		if (distance >= sampleLengths[high])
		{
			return sampleParams[high];
		}
		while (high - low > 1)
		{
			int middle = (low + high) / 2;
			if (sampleLengths[middle] <= distance)
			{
				low = middle;
			}
			else
			{
				high = middle;
			}
		}
		float span = sampleLengths[high] - sampleLengths[low];
		float fraction = span > 0f ? (distance - sampleLengths[low]) / span : 0f;
		return sampleParams[low] + (sampleParams[high] - sampleParams[low]) * fraction;
	}

	private Vector3 Evaluate(float t)
	{
		int segment;
		float u;
		Vector3 p0, p1, p2, p3;
		Segment(t, out segment, out u, out p0, out p1, out p2, out p3);
		float u2 = u * u;
		float u3 = u2 * u;
		return 0.5f * ((2f * p1) + (p2 - p0) * u + (2f * p0 - 5f * p1 + 4f * p2 - p3) * u2 + (3f * p1 - p0 - 3f * p2 + p3) * u3);
	}

	private Vector3 Derivative(float t)
	{
		int segment;
		float u;
		Vector3 p0, p1, p2, p3;
		Segment(t, out segment, out u, out p0, out p1, out p2, out p3);
		return 0.5f * ((p2 - p0) + 2f * (2f * p0 - 5f * p1 + 4f * p2 - p3) * u + 3f * (3f * p1 - p0 - 3f * p2 + p3) * u * u);
	}

	/// The segment a parameter falls in, its local parameter, and the four points shaping it (the end points repeat past the ends).
	private void Segment(float t, out int segment, out float u, out Vector3 p0, out Vector3 p1, out Vector3 p2, out Vector3 p3)
	{
		int last = points.Length - 1;
		if (last <= 0)
		{
			segment = 0;
			u = 0f;
			p0 = p1 = p2 = p3 = last == 0 ? points[0] : Vector3.zero;
			return;
		}
		segment = Mathf.Clamp((int)t, 0, last - 1);
		u = Mathf.Clamp01(t - segment);
		p1 = points[segment];
		p2 = points[segment + 1];
		p0 = segment > 0 ? points[segment - 1] : p1;
		p3 = segment + 2 <= last ? points[segment + 2] : p2;
	}
}
