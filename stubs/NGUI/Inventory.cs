// Stand-in for NGUI's item inventory: base items in databases, game items made from them, equipment with
// its attachment points, storage, and the slots that show them and swap them on a click.
using UnityEngine;
using System.Collections.Generic;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Head, Body }

	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	// The model that the item's attachment point shows.
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Poor, Common, Fine, Rare, Epic, _LastDoNotUse }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }

	public string name { get { return quality + " " + baseItem.name + " (level " + itemLevel + ")"; } }
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The databases of the scene.
	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

	// An ID counts through the items of the databases in turn; null when there is no such item.
	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			if (id < db.items.Count) return id >= 0 ? db.items[id] : null;
			id -= db.items.Count;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> mItems = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return mItems.TryGetValue(slot, out item) ? item : null;
	}

	// Puts the item in its slot and its model on that slot's attachment point, and gives back what was
	// there; an item of another slot is handed back.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return prev;
	}
}

public class UIItemStorage : MonoBehaviour
{
	public int maxItemCount = 8;
	List<InvGameItem> mItems = new List<InvGameItem>();

	public InvGameItem GetItem(int slot) { return slot >= 0 && slot < mItems.Count ? mItems[slot] : null; }

	// Gives back what the slot held; an index outside the storage hands the item back.
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0 || slot >= maxItemCount) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}

public abstract class UIItemSlot : MonoBehaviour
{
	public UILabel label;
	// The item held on the cursor between two clicks.
	static InvGameItem mDraggedItem;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { mDraggedItem = Replace(mDraggedItem); }

	void Update()
	{
		InvGameItem item = observedItem;
		if (label != null) label.text = item != null ? item.name : "";
	}
}
