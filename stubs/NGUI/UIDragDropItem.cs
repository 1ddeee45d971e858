// Stand-in for the NGUI widget kit, written for this project from the game's calls. There is no renderer:
// a dragged item only moves its position.
using UnityEngine;

// An item the player can drag and drop. The kit's input system sends the object OnDragStart, OnDrag(delta)
// and OnDragEnd messages; the item turns them into the three steps below, which an add-on overrides.
public class UIDragDropItem : MonoBehaviour
{
	// The parent the item had when the drag started.
	protected Transform mParent;

	void OnDragStart()
	{
		if (!enabled || UIButton.BlocksEvents(gameObject)) return;
		mParent = transform.parent;
		OnDragDropStart();
	}

	void OnDrag(Vector2 delta)
	{
		if (!enabled || UIButton.BlocksEvents(gameObject)) return;
		OnDragDropMove(delta);
	}

	void OnDragEnd()
	{
		if (!enabled || UIButton.BlocksEvents(gameObject)) return;
		OnDragDropRelease(null);
	}

	protected virtual void OnDragDropStart()
	{
	}

	// Moves the item by the drag.
	protected virtual void OnDragDropMove(Vector2 delta)
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3(p.x + delta.x, p.y + delta.y, p.z);
	}

	// Drops the item on surface (null: on nothing).
	protected virtual void OnDragDropRelease(GameObject surface)
	{
	}
}
