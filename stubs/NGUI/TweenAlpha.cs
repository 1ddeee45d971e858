// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer
// and no time passes in a tween: one that is played jumps to its end value.
using UnityEngine;

// Fades an alpha value (0 transparent .. 1 opaque); the tween holds the value.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	[SerializeField] private float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = value; }
	}

	protected override void Sample(float factor)
	{
		value = Lerp(from, to, factor);
	}

	public override void SetStartToCurrentValue()
	{
		from = value;
	}

	// Fades the object's alpha from its current value to alpha over duration seconds (here at once).
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Prepare<TweenAlpha>(go);
		tween.from = tween.value;
		tween.to = alpha;
		tween.Play(true);
		return tween;
	}
}
