// Stand-in for the Orthello 2D sprite framework (OT, OTSprite, OTAnimatingSprite, OTAnimation, OTContainer),
// written for this project from the game's calls. There is no renderer: sprites hold their settings, and an
// animation has no frames, so a one-shot animation is over as soon as it is played.
using System.Collections.Generic;
using UnityEngine;

// The framework's main object (the scene's "OT Res" holds it); it keeps the registry of sprite containers and
// animations, which the static lookups below read.
public class OT : MonoBehaviour
{
	private static readonly List<OTContainer> containers = new List<OTContainer>();
	private static readonly List<OTAnimation> animations = new List<OTAnimation>();

	internal static void Register(OTContainer container)
	{
		if (!containers.Contains(container)) containers.Add(container);
	}

	internal static void Register(OTAnimation animation)
	{
		if (!animations.Contains(animation)) animations.Add(animation);
	}

	// The registered sprite container of that name that still exists, or null.
	public static OTContainer ContainerByName(string name)
	{
		containers.RemoveAll(c => c == null);
		foreach (OTContainer c in containers)
		{
			if (c.name == name) return c;
		}
		return null;
	}

	// The registered animation of that name that still exists, or null.
	public static OTAnimation AnimationByName(string name)
	{
		animations.RemoveAll(a => a == null);
		foreach (OTAnimation a in animations)
		{
			if (a.name == name) return a;
		}
		return null;
	}

	// Shuts the framework down: it forgets every registered container and animation.
	public static void Destroy()
	{
		containers.Clear();
		animations.Clear();
	}
}

// A sprite sheet; it registers itself with OT by its object's name when it wakes.
public class OTContainer : MonoBehaviour
{
	protected virtual void Awake()
	{
		OT.Register(this);
	}
}

// A sprite animation (frame sequences taken from containers); it registers itself with OT when it wakes.
public class OTAnimation : MonoBehaviour
{
	protected virtual void Awake()
	{
		OT.Register(this);
	}
}

public class OTSprite : MonoBehaviour
{
	public OTContainer spriteContainer;
	public bool additive;
	public bool flipHorizontal;
	public bool flipVertical;

	// The component whose methods receive the sprite's callbacks.
	protected Component callBackTarget;

	// The material the sprite draws with: the renderer's, when the object has one.
	public Material material
	{
		get
		{
			Renderer r = GetComponent<Renderer>();
			return r != null ? r.material : null;
		}
	}

	public void InitCallBacks(Component target)
	{
		callBackTarget = target;
	}

	// Drops the sprite's built state, to be rebuilt by StartUp from its container.
	public virtual void Reset()
	{
	}

	public virtual void StartUp()
	{
	}
}

public class OTAnimatingSprite : OTSprite
{
	public OTAnimation animation;
	public bool looping;
	public bool destroyWhenFinished;

	private bool playing;

	// Plays the animation. It has no frames here, so unless it loops it ends at once, and a sprite that
	// destroys itself when finished is destroyed.
	public void Play()
	{
		playing = true;
		if (!looping) Finish();
	}

	// Plays the named frame set over and over.
	public void PlayLoop(string frameSetName)
	{
		looping = true;
		playing = true;
	}

	public void Stop()
	{
		playing = false;
	}

	private void Finish()
	{
		playing = false;
		if (destroyWhenFinished) Destroy(gameObject);
	}
}
