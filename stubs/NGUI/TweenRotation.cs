// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer
// and no time passes in a tween: one that is played jumps to its end value.
using UnityEngine;

// Turns the object: from and to are Euler angles in degrees, applied to its local rotation.
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Quaternion value
	{
		get { return transform.localRotation; }
		set { transform.localRotation = value; }
	}

	protected override void Sample(float factor)
	{
		value = Quaternion.Euler(Lerp(from, to, factor));
	}

	public override void SetStartToCurrentValue()
	{
		from = value.eulerAngles;
	}
}
