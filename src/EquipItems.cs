/*
 * On start, resolves each configured ID through the item database and equips a game item with
 * random quality and a level in the base item's range on this object's InvEquipment, adding one if
 * absent. It then removes itself.
 */
using UnityEngine;

/// <summary>
/// Equips the listed items with random quality and level, then removes itself.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();
			// Random.Range with ints excludes the upper bound, so _LastDoNotUse itself is never
			// chosen as a quality.
			const int max = (int)InvGameItem.Quality._LastDoNotUse;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem baseItem = InvDatabase.FindByID(id);

				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(id, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + id);
			}
		}
		Destroy(this);
	}
}
