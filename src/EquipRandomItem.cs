/*
 * On click, equips a randomly chosen item from the first database list with a random quality and
 * level; nothing happens without equipment or when that list is empty.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attach to a button to randomize and equip a random item.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		// Integer Random.Range excludes its maximum, so quality is one of 0 through 11.
		int maxQuality = 12;
		int index = Random.Range(0, items.Count);
		InvBaseItem itemData = items[index];
		InvGameItem item = new InvGameItem(index, itemData);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(itemData.minItemLevel, itemData.maxItemLevel);
		equipment.Equip(item);
	}
}
