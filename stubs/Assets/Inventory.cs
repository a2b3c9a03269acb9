// Stand-in for NGUI's inventory example classes: item data, the item database, equipment that
// attaches an equipped item's model, storage, and the clickable item slot.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body }

	public int id16;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

public class InvGameItem
{
	public enum Quality { Broken, Poor, Worn, Common, Fine, Good, Rare, Superior, Epic, Heroic, Mythic, Legendary }

	public Quality quality;
	public int itemLevel;
	public readonly int id;
	public readonly InvBaseItem baseItem;

	public InvGameItem(int id, InvBaseItem baseItem) { this.id = id; this.baseItem = baseItem; }
	public string name { get { return baseItem.name; } }
}

public class InvDatabase : MonoBehaviour
{
	static readonly List<InvDatabase> databases = new List<InvDatabase>();
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return databases.Where(d => d != null).ToArray(); } }

	void OnEnable() { databases.Add(this); }
	void OnDisable() { databases.Remove(this); }

	public static InvBaseItem FindByID(int id)
	{
		return list.SelectMany(d => d.items).FirstOrDefault(i => i.id16 == id);
	}
}

/// <summary>Keeps one item per slot and shows its model at the attachment points of that slot.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	public InvGameItem Equip(InvGameItem item) { return Replace(item.baseItem.slot, item); }

	/// <summary>Returns the item taken off; an item of another slot is handed back unchanged.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return items.TryGetValue(slot, out InvGameItem item) ? item : null;
	}
}

public class UIItemStorage : MonoBehaviour
{
	readonly Dictionary<int, InvGameItem> items = new Dictionary<int, InvGameItem>();

	public InvGameItem GetItem(int slot) { return items.TryGetValue(slot, out InvGameItem item) ? item : null; }

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}
}

/// <summary>Shows its item on its label; a click swaps the item held by the pointer with it.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	public static InvGameItem held;
	public UILabel label;

	protected abstract InvGameItem observedItem { get; }
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick() { held = Replace(held); }

	void Update()
	{
		InvGameItem item = observedItem;
		label.text = item != null ? item.name : "";
	}
}
