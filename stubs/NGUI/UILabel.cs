// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a label holds its text.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] private string mText = string.Empty;

	public string text
	{
		get { return mText; }
		set { mText = value ?? string.Empty; }
	}
}
