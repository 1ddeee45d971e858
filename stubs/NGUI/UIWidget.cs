// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// widgets hold their values.
using UnityEngine;

// The base of the drawn widgets (labels, textures).
public class UIWidget : MonoBehaviour
{
	[SerializeField] private int mDepth;

	// Draw order within the panel: a higher depth draws on top.
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	// Would size the widget to its content's pixel size; nothing is drawn here, so there is no size to set.
	public virtual void MakePixelPerfect()
	{
	}
}
