/*
 * On click, picks a random base item from the first database and equips it, with random quality
 * and level, on the linked equipment. With no equipment or an empty item list it does nothing.
 */
using UnityEngine;

/// <summary>
/// Equips a random item from the first database when clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		var items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		const int max = (int)InvGameItem.Quality._LastDoNotUse;

		int index = Random.Range(0, items.Count);
		var baseItem = items[index];
		var item = new InvGameItem(index, baseItem);

		item.quality = (InvGameItem.Quality)Random.Range(0, max);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
