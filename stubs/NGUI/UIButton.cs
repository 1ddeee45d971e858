// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a button holds whether it can be pressed.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	[SerializeField] private bool mIsEnabled = true;

	// Whether the button takes clicks. A disabled button blocks the clicks, presses and drags sent to its
	// object (the kit turns its collider off), so no handler there runs.
	public bool isEnabled
	{
		get { return enabled && mIsEnabled; }
		set { mIsEnabled = value; }
	}

	// True when a button on the object is disabled, so events sent to the object are not delivered.
	internal static bool BlocksEvents(GameObject go)
	{
		foreach (UIButton b in go.GetComponents<UIButton>())
		{
			if (!b.isEnabled) return true;
		}
		return false;
	}
}
