// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// the root holds how the interface scales to the screen.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		Constrained,
		ConstrainedOnMobiles
	}

	public Scaling scalingStyle;
	public bool fitWidth;
	public bool fitHeight;
}
