using UnityEngine;

/// <summary>
/// Slot UI logic specific to storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	// For storage we want to display the item that's currently stored in this slot
	protected override InvGameItem observedItem
	{
		get
		{
			// With no storage assigned, the slot shows as empty.
			return (storage != null) ? storage.GetItem(slot) : null;
		}
	}

	// Calling storage.Replace swaps the item held in this slot
	protected override InvGameItem Replace (InvGameItem item)
	{
		// Without storage the item is returned as given, leaving the cursor holding it.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
