// Replacement for the spline package's UniSplineComponent: a path on the map, a Catmull-Rom spline through control points given in the object's local space.
using System.Collections.Generic;
using UnityEngine;

public class UniSplineComponent : MonoBehaviour
{
	/// The key the map lists this path under.
	public string uniSplineId;
	public bool showExitIndicator;

	/// The path's control points in this object's local space, first to last, as the scene sets them.
	public List<Vector3> controlPoints = new List<Vector3>();

	private Spline spline;
	private Vector3[] splinePoints;

	/// The curve through controlPoints, rebuilt when they have changed.
	public Spline Spline
	{
		get
		{
			if (spline == null || !SamePoints())
			{
				splinePoints = controlPoints.ToArray();
				spline = new Spline(splinePoints);
			}
			return spline;
		}
	}

	/// The end of the path, in world space.
	public Vector2 GerExitIndicatorPoint()
	{
		return EndIterator().GetPosition();
	}

	/// The direction of travel at the end of the path, in world space.
	public Vector2 GerExitIndicatorDirection()
	{
		return EndIterator().GetTangent();
	}

	private BaseSpline.SplineIterator EndIterator()
	{
		BaseSpline.SplineIterator iterator = Spline.GetIterator();
		iterator.SetTransform(transform);
		iterator.SetOffset(Spline.Length);
		return iterator;
	}

	private bool SamePoints()
	{
		if (splinePoints == null || splinePoints.Length != controlPoints.Count)
		{
			return false;
		}
		for (int i = 0; i < splinePoints.Length; i++)
		{
			if (!splinePoints[i].Equals(controlPoints[i]))
			{
				return false;
			}
		}
		return true;
	}
}
