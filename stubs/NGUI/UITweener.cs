// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer
// and no time passes in a tween: one that is played jumps to its end value.
using UnityEngine;

// The base of the tweens: it moves a value from 'from' to 'to'. Play(true) runs it forward and leaves the
// value at 'to'; Play(false) runs it backward and leaves it at 'from'. Either way it is finished at once, so
// the tween is left disabled, as a finished tween is.
public class UITweener : MonoBehaviour
{
	// The direction of the last Play; ResetToBeginning goes back to the start of that direction.
	private bool mForward = true;

	public void Play(bool forward)
	{
		mForward = forward;
		Sample(forward ? 1f : 0f);
		enabled = false;
	}

	// Puts the value back where the current direction starts: 'from' going forward, 'to' going backward.
	public void ResetToBeginning()
	{
		Sample(mForward ? 0f : 1f);
	}

	// Makes the current value the tween's start.
	public virtual void SetStartToCurrentValue()
	{
	}

	// Puts the value back at the tween's start, 'from' (sent by name as a message).
	public void SetCurrentValueToStart()
	{
		Sample(0f);
	}

	// Sets the value at factor 0 (from) .. 1 (to).
	protected virtual void Sample(float factor)
	{
	}

	protected static float Lerp(float a, float b, float t)
	{
		return a + (b - a) * t;
	}

	protected static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		return new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
	}

	// The object's tween of type T, added if it has none.
	protected static T Prepare<T>(GameObject go) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		return tween;
	}
}
