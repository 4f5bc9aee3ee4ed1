using UnityEngine;

/// <summary>
/// Slot UI logic specific to equipment.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	// For equipment we want to display the item that's currently equipped
	protected override InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot shows as empty.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	// Calling equipment.Replace ensures that all listeners get notified of the item swap
	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without equipment the item is handed back unchanged, so nothing is taken or lost.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
