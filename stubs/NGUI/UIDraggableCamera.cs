// Stand-in for NGUI's UIDraggableCamera: a scrolling camera with momentum that springs back inside the bounds of rootForBounds.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class UIDraggableCamera : MonoBehaviour
{
	/// The widgets under this transform bound the area the camera may show.
	public Transform rootForBounds;

	/// Which axes drags move the camera along.
	public Vector2 scale = Vector2.one;

	protected Camera mCam;
	protected Transform mTrans;
	protected bool mPressed;
	protected Vector2 mMomentum = Vector2.zero;

	Vector3 mBoundsMin;
	Vector3 mBoundsMax;

	public Vector2 currentMomentum
	{
		get { return mMomentum; }
		set { mMomentum = value; }
	}

	protected virtual void Awake()
	{
		mCam = GetComponent<Camera>();
		mTrans = transform;
	}

	protected virtual void Start()
	{
	}

	/// World offset by which the bounds' content lies outside the camera's view (zero when inside).
	protected virtual Vector3 CalculateConstrainOffset()
	{
		if (rootForBounds == null || rootForBounds.childCount == 0 || mCam == null)
		{
			return Vector3.zero;
		}
		Vector3 bottomLeft = mCam.ViewportToWorldPoint(new Vector3(0f, 0f, 0f));
		Vector3 topRight = mCam.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
		return NGUIMath.ConstrainRect(new Vector2(mBoundsMin.x, mBoundsMin.y), new Vector2(mBoundsMax.x, mBoundsMax.y),
			new Vector2(bottomLeft.x, bottomLeft.y), new Vector2(topRight.x, topRight.y));
	}

	/// Moves the camera back inside the bounds, at once or with a spring; true when it had to move.
	public virtual bool ConstrainToBounds(bool immediate)
	{
		if (mTrans == null || rootForBounds == null)
		{
			return false;
		}
		NGUIMath.CalculateWidgetBounds(rootForBounds, out mBoundsMin, out mBoundsMax);
		Vector3 offset = CalculateConstrainOffset();
		if (offset.sqrMagnitude <= 0f)
		{
			return false;
		}
		if (immediate)
		{
			mTrans.position -= offset;
		}
		else
		{
			SpringPosition sp = SpringPosition.Begin(gameObject, mTrans.position - offset, 13f);
			sp.ignoreTimeScale = true;
			sp.worldSpace = true;
		}
		return true;
	}

	/// A press on one of the camera's drag objects stops its motion; the release springs it back inside the bounds.
	public virtual void Press(bool isPressed)
	{
		if (rootForBounds == null)
		{
			return;
		}
		mPressed = isPressed;
		if (isPressed)
		{
			NGUIMath.CalculateWidgetBounds(rootForBounds, out mBoundsMin, out mBoundsMax);
			mMomentum = Vector2.zero;
			SpringPosition sp = GetComponent<SpringPosition>();
			if (sp != null)
			{
				sp.enabled = false;
			}
		}
		else
		{
			ConstrainToBounds(false);
		}
	}

	/// A drag by delta moves the view the other way, along the axes that scale allows, then keeps it in bounds.
	public virtual void Drag(Vector2 delta)
	{
		mTrans.localPosition -= new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
		ConstrainToBounds(false);
	}

	protected virtual void Update()
	{
		float delta = EngineHost.frameStep;
		if (mPressed)
		{
			SpringPosition sp = GetComponent<SpringPosition>();
			if (sp != null)
			{
				sp.enabled = false;
			}
		}
		else if (mMomentum.magnitude > 0.01f)
		{
			mTrans.localPosition += (Vector3)NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
			if (!ConstrainToBounds(false))
			{
				SpringPosition sp = GetComponent<SpringPosition>();
				if (sp != null)
				{
					sp.enabled = false;
				}
			}
			return;
		}
		NGUIMath.SpringDampen(ref mMomentum, 9f, delta);
	}
}
