// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a bar holds its fill amount.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] private float mValue = 1f;

	// How full the bar is, from 0 to 1; values outside are clamped.
	public float value
	{
		get { return mValue; }
		set { mValue = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}

// A progress bar the player can drag.
public class UISlider : UIProgressBar
{
}
