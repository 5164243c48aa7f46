// Replacement for the spline package's BaseSpline: a curve measured by arc length, walked with an iterator that gives the point and the tangent at a distance from its start.
using UnityEngine;

public abstract class BaseSpline
{
	/// Arc length of the whole curve.
	public abstract float Length { get; }

	/// The point at a distance (0 to Length) from the start, in the curve's own space.
	internal abstract Vector3 PointAt(float distance);

	/// The unit direction of travel at a distance from the start, or zero where the curve has none.
	internal abstract Vector3 TangentAt(float distance);

	public SplineIterator GetIterator()
	{
		return new SplineIterator(this);
	}

	/// A position on the curve, set as a distance from its start.
	public class SplineIterator
	{
		private readonly BaseSpline spline;
		private float offset;
		private Transform transform;

		internal SplineIterator(BaseSpline spline)
		{
			this.spline = spline;
		}

		/// From now on points and tangents are given through this transform (the curve is in its local space).
		public void SetTransform(Transform transform)
		{
			this.transform = transform;
		}

		/// Moves to a distance from the start; distances past either end stay at that end.
		public void SetOffset(float offset)
		{
			this.offset = offset;
		}

		/// How far along the curve the iterator is, 0 to 1; 1 for a curve of no length.
		public float GetOffsetPercent()
		{
			float length = spline.Length;
			if (length <= 0f)
			{
				return 1f;
			}
			return Mathf.Clamp01(offset / length);
		}

		public Vector3 GetPosition()
		{
			Vector3 point = spline.PointAt(Mathf.Clamp(offset, 0f, spline.Length));
			return transform != null ? transform.TransformPoint(point) : point;
		}

		public Vector3 GetTangent()
		{
			Vector3 tangent = spline.TangentAt(Mathf.Clamp(offset, 0f, spline.Length));
			return transform != null ? transform.TransformDirection(tangent).normalized : tangent;
		}
	}
}
