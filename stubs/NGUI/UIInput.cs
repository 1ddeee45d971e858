// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// an input field holds the text typed into it.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] private string mValue = string.Empty;

	// The field's text. The label on the same object shows it.
	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value ?? string.Empty;
			UILabel label = GetComponent<UILabel>();
			if (label != null) label.text = mValue;
		}
	}
}
