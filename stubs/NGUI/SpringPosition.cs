// Stand-in for NGUI's SpringPosition: pulls its object to a target position like a spring, then disables itself.
using UnityEngine;

public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;

	/// Whether target is a world position (else a local one).
	public bool worldSpace;

	/// Whether the spring runs on unscaled time.
	public bool ignoreTimeScale;

	float mThreshold;

	/// Starts (or retargets) the spring of the object.
	public static SpringPosition Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPosition sp = go.GetComponent<SpringPosition>();
		if (sp == null)
		{
			sp = go.AddComponent<SpringPosition>();
		}
		sp.target = pos;
		sp.strength = strength;
		if (!sp.enabled)
		{
			sp.mThreshold = 0f;
			sp.enabled = true;
		}
		return sp;
	}

	void Update()
	{
		float delta = ignoreTimeScale ? EngineHost.frameStep : Time.deltaTime;
		Transform t = transform;
		Vector3 current = worldSpace ? t.position : t.localPosition;
		if (mThreshold == 0f)
		{
			mThreshold = (target - current).sqrMagnitude * 0.001f;
		}
		Vector3 next = Vector3.Lerp(current, target, NGUIMath.SpringLerp(strength, delta));
		if (mThreshold >= (target - next).sqrMagnitude)
		{
			next = target;
			enabled = false;
		}
		if (worldSpace)
		{
			t.position = next;
		}
		else
		{
			t.localPosition = next;
		}
	}
}
