// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer
// and no time passes in a tween: one that is played jumps to its end value.
using UnityEngine;

// Moves the object: its local position, or its world position when worldSpace is set.
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;
	public bool worldSpace;

	public Vector3 value
	{
		get { return worldSpace ? transform.position : transform.localPosition; }
		set
		{
			if (worldSpace) transform.position = value;
			else transform.localPosition = value;
		}
	}

	protected override void Sample(float factor)
	{
		value = Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue()
	{
		from = value;
	}

	// Moves the object from where it is to pos (local) over duration seconds (here at once).
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Prepare<TweenPosition>(go);
		tween.from = tween.value;
		tween.to = pos;
		tween.Play(true);
		return tween;
	}
}
