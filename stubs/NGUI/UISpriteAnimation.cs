// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a sprite animation has no frames to show.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	private int mIndex;

	// Starts the animation again from its first frame.
	public void ResetToBeginning()
	{
		mIndex = 0;
	}
}
