// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// events come as messages sent to the object (OnClick, OnPress, OnDrag, OnDragEnd), as the kit's input
// system sends them, and the listener hands them to the delegates the game set.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public VoidDelegate onDragEnd;

	// The object's listener, added if it has none.
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null && !UIButton.BlocksEvents(gameObject)) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null && !UIButton.BlocksEvents(gameObject)) onPress(gameObject, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null && !UIButton.BlocksEvents(gameObject)) onDrag(gameObject, delta);
	}

	void OnDragEnd()
	{
		if (onDragEnd != null && !UIButton.BlocksEvents(gameObject)) onDragEnd(gameObject);
	}
}
