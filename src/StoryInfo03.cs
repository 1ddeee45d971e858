/*
 * Declares a serializable, partial Unity component whose only member is an empty constructor.
 */
using UnityEngine;

[System.Serializable]
public partial class StoryInfo03 : MonoBehaviour
{	
	/// <summary>
	/// Takes no arguments and runs no setup.
	/// </summary>
	public StoryInfo03() {
		
	}
} // StoryInfo03
