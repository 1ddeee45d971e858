// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a texture widget holds its texture and the part of it shown.
using UnityEngine;

public class UITexture : UIWidget
{
	[SerializeField] private Texture mTexture;
	[SerializeField] private Rect mRect = new Rect(0f, 0f, 1f, 1f);

	public Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	// The part of the texture shown, in texture coordinates (0..1); all of it by default.
	public Rect uvRect
	{
		get { return mRect; }
		set { mRect = value; }
	}
}
