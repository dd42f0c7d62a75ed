using UnityEngine;

/// <summary>
/// Example script showing how an item slot works,
/// and how to make their contents customizable.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	/// <summary>
	/// Index into the storage's items.
	/// </summary>
	public int slot;

	protected override InvGameItem observedItem
	{
		// With no storage bound, the slot shows as empty.
		get { return (storage != null) ? storage.GetItem(slot) : null; }
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage the offered item is returned unchanged, so the drag keeps it.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
