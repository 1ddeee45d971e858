// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a toggle holds whether it is checked, and a click flips it.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	[SerializeField] private bool mValue;

	// Whether the check mark shows at once instead of fading (nothing fades here).
	public bool instantTween;

	// Whether the last checked option of a group may be unchecked.
	public bool optionCanBeNone;

	public bool value
	{
		get { return mValue; }
		set { mValue = value; }
	}

	void OnClick()
	{
		if (enabled && !UIButton.BlocksEvents(gameObject)) value = !value;
	}
}
