// Stand-in for NGUI's UISprite: keeps its sprite name and fill amount; draws nothing.
using UnityEngine;

public class UISprite : UIWidget
{
	[SerializeField]
	string mSpriteName = "";

	[SerializeField]
	float mFillAmount = 1f;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	/// How much of the sprite is shown when filled, from 0 to 1.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}

	/// Would size the widget to the sprite's pixels; no atlas is loaded, so the size stays as it is.
	public void MakePixelPerfect()
	{
	}
}
