/*
 * Binds an item slot to one slot of an InvEquipment. Without equipment it shows no item, and
 * Replace hands the item back unchanged.
 */
using UnityEngine;

/// <summary>
/// Observed equipment slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	protected override InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
