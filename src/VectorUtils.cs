using UnityEngine;

/// <summary>
/// Conversions between map positions (x, y on the ground) and world positions. The map is a
/// ground plane seen at 45 degrees whose top edge lies on the background (z 0), so an entity's
/// depth is its distance below that edge: lower on the map is nearer the camera (negative z).
/// </summary>
public static class VectorUtils
{
	/// <summary>
	/// Height of the current map; MapObject.Configure sets it. Maps are 768 high by default.
	/// </summary>
	private static float mapHeight = 768f;

	public static void SetMapHeight(float height)
	{
		mapHeight = height;
	}

	public static Vector2 GetPosition2D(this Vector3 position)
	{
		return new Vector2(position.x, position.y);
	}

	public static Vector2 GetPosition2D(this Transform transform)
	{
		return GetPosition2D(transform.position);
	}

	/// <summary>
	/// The map point on the background plane (z 0).
	/// </summary>
	public static Vector3 GetPosition3D(this Vector2 position)
	{
		return new Vector3(position.x, position.y, 0f);
	}

	/// <summary>
	/// The map point with its depth, e.g. y 268 on a 768 high map gives z -500.
	/// </summary>
	public static Vector3 GetEntityPosition3D(this Vector2 position)
	{
		return new Vector3(position.x, position.y, position.y - mapHeight);
	}

	/// <summary>
	/// Replaces z by the depth of the point's x, y.
	/// </summary>
	public static Vector3 GetEntityPosition3D(this Vector3 position)
	{
		return GetEntityPosition3D(GetPosition2D(position));
	}

	/// <summary>
	/// Position index of count points spread evenly on a circle of the given radius, counter
	/// clockwise from startAngle (degrees), in the x, y plane.
	/// </summary>
	public static Vector3 CircularPosition(int index, int count, float radius, float startAngle)
	{
		float angle = (startAngle + index * 360f / count) * Mathf.Deg2Rad;
		return new Vector3(Mathf.Cos(angle) * radius, Mathf.Sin(angle) * radius, 0f);
	}

	public static bool IsNaN(Vector3 v)
	{
		return float.IsNaN(v.x) || float.IsNaN(v.y) || float.IsNaN(v.z);
	}
}
