// Stand-in for NGUI's UIWidget: keeps a widget's colour, alpha, size and depth; draws nothing.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	[SerializeField]
	protected Color mColor = Color.white;

	[SerializeField]
	protected int mWidth = 100;

	[SerializeField]
	protected int mHeight = 100;

	[SerializeField]
	protected int mDepth;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	/// The colour's alpha.
	public float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	/// Width in pixels (local units), at least 2 as in the library.
	public int width
	{
		get { return mWidth; }
		set { mWidth = Mathf.Max(2, value); }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = Mathf.Max(2, value); }
	}

	/// Draw order among widgets (higher is in front).
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}
}
