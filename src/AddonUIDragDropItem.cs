using System;
using UnityEngine;

/// <summary>
/// The game's add-on to NGUI's UIDragDropItem (the sigil heads of the world map): it remembers
/// where a drag started, so the item can be put back after the drop, and hands the item being
/// dragged to doCloneCallBack when the drag starts.
/// </summary>
[Serializable]
public class AddonUIDragDropItem : UIDragDropItem
{
	// Called with the dragged item when a drag starts.
	public Action<AddonUIDragDropItem> doCloneCallBack;
	
	// The parent and place the item had when the drag started; null until a drag starts.
	[NonSerialized]
	public Transform mOriginParent;
	[NonSerialized]
	public Vector3 mOriginPosition;
	
	protected override void OnDragDropStart()
	{
		mOriginParent = mParent;
		mOriginPosition = transform.localPosition;
		
		base.OnDragDropStart();
		
		if (doCloneCallBack != null)
			doCloneCallBack(this);
	}
	
	/// <summary>
	/// Puts the item back under the parent and at the place it had when the drag started.
	/// </summary>
	public virtual void BackOriginPosition()
	{
		if (mOriginParent == null)
			return;
		
		if (transform.parent != mOriginParent)
			transform.parent = mOriginParent;
		
		transform.localPosition = mOriginPosition;
	}
}
