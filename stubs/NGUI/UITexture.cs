// Stand-in for NGUI's UITexture (plug-in not available): keeps its texture; pixel-perfect takes the texture's size.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	Texture mTexture;

	public override Texture mainTexture { get { return mTexture; } set { mTexture = value; } }

	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture != null) { width = mTexture.width; height = mTexture.height; }
	}
}
