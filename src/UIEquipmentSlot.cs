using UnityEngine;

/// <summary>
/// This script, when added to an item slot, handles all interaction with it.
/// Worn items contribute to the Equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Without an equipment the slot shows nothing, and Replace hands the item straight back, so
	/// nothing is worn.
	/// </summary>
	protected override InvGameItem observedItem
	{
		get { return (equipment != null) ? equipment.GetItem(slot) : null; }
	}

	protected override InvGameItem Replace (InvGameItem item)
	{
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
