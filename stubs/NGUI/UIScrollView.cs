// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a scroll view is a region whose content the player drags.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
}

// Makes drags on its object scroll the given scroll view.
public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;
}
