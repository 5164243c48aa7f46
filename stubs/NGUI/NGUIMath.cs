// Stand-in for NGUI's NGUIMath: the spring and bounds helpers its scrolling components use.
using System;
using UnityEngine;

internal static class NGUIMath
{
	/// Fraction of the way a spring of the given strength moves in deltaTime (millisecond steps, frame-rate independent).
	public static float SpringLerp(float strength, float deltaTime)
	{
		if (deltaTime > 1f)
		{
			deltaTime = 1f;
		}
		int ms = (int)Math.Round(deltaTime * 1000f);
		float step = 0.001f * strength;
		float cumulative = 0f;
		for (int i = 0; i < ms; i++)
		{
			cumulative = Mathf.Lerp(cumulative, 1f, step);
		}
		return cumulative;
	}

	/// Slows the velocity down over deltaTime and returns the distance travelled meanwhile.
	public static Vector2 SpringDampen(ref Vector2 velocity, float strength, float deltaTime)
	{
		if (deltaTime > 1f)
		{
			deltaTime = 1f;
		}
		double factor = 1.0 - strength * 0.001;
		int ms = (int)Math.Round(deltaTime * 1000f);
		float total = (float)Math.Pow(factor, ms);
		Vector2 travelled = velocity * (float)((total - 1.0) / Math.Log(factor));
		velocity = velocity * total;
		return travelled * 0.06f;
	}

	/// World-space corners (min, max) of the widgets under the transform; both at its position when it has none.
	public static void CalculateWidgetBounds(Transform root, out Vector3 min, out Vector3 max)
	{
		UIWidget[] widgets = root.GetComponentsInChildren<UIWidget>();
		if (widgets.Length == 0)
		{
			min = root.position;
			max = root.position;
			return;
		}
		min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
		foreach (UIWidget w in widgets)
		{
			float hx = w.width * 0.5f;
			float hy = w.height * 0.5f;
			Vector3[] corners =
			{
				new Vector3(-hx, -hy, 0f), new Vector3(-hx, hy, 0f), new Vector3(hx, hy, 0f), new Vector3(hx, -hy, 0f)
			};
			foreach (Vector3 c in corners)
			{
				Vector3 p = w.transform.TransformPoint(c);
				min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
				max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
			}
		}
	}

	/// How far the rectangle must move to lie inside the area (or to cover it, when it is the larger).
	public static Vector2 ConstrainRect(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
	{
		Vector2 offset = Vector2.zero;
		float extraX = (maxRect.x - minRect.x) - (maxArea.x - minArea.x);
		float extraY = (maxRect.y - minRect.y) - (maxArea.y - minArea.y);
		if (extraX > 0f)
		{
			minArea.x -= extraX;
			maxArea.x += extraX;
		}
		if (extraY > 0f)
		{
			minArea.y -= extraY;
			maxArea.y += extraY;
		}
		if (minRect.x < minArea.x)
		{
			offset.x += minArea.x - minRect.x;
		}
		if (maxRect.x > maxArea.x)
		{
			offset.x -= maxRect.x - maxArea.x;
		}
		if (minRect.y < minArea.y)
		{
			offset.y += minArea.y - minRect.y;
		}
		if (maxRect.y > maxArea.y)
		{
			offset.y -= maxRect.y - maxArea.y;
		}
		return offset;
	}
}
