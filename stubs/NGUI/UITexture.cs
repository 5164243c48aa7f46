// Stand-in for NGUI's UITexture: keeps its texture and material; draws nothing.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField]
	Texture mTexture;

	[SerializeField]
	Material mMaterial;

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMaterial; }
		set { mMaterial = value; }
	}
}
