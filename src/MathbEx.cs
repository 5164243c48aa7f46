using UnityEngine;

/// <summary>
/// Extra maths constants.
/// </summary>
public static class MathbEx
{
	public const float piOver4 = Mathf.PI / 4f;
}
