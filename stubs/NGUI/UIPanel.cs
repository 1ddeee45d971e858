// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a panel holds its draw order and clipping region.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	[SerializeField] private int mDepth;
	[SerializeField] private Vector4 mClipRegion;
	[SerializeField] private Vector2 mClipOffset;

	// Draw order among panels: a higher depth draws on top.
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	// The clipping rectangle: x, y = centre, z, w = width, height.
	public Vector4 baseClipRegion
	{
		get { return mClipRegion; }
		set { mClipRegion = value; }
	}

	// How far the clipped content is scrolled.
	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set { mClipOffset = value; }
	}
}
