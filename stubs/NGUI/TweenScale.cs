// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer
// and no time passes in a tween: one that is played jumps to its end value.
using UnityEngine;

// Scales the object: from and to are local scales.
public class TweenScale : UITweener
{
	public Vector3 from = new Vector3(1f, 1f, 1f);
	public Vector3 to = new Vector3(1f, 1f, 1f);

	public Vector3 value
	{
		get { return transform.localScale; }
		set { transform.localScale = value; }
	}

	protected override void Sample(float factor)
	{
		value = Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue()
	{
		from = value;
	}
}
