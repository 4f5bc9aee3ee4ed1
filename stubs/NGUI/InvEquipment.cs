// Part of the small NGUI replacement written from the game's calls: InvEquipment, what a
// character wears, one item per slot. Equipping shows the item's model (baseItem.attachment) at
// the InvAttachmentPoint of that slot below this object.
using System;
using System.Reflection;
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	// Puts the item into its base item's slot; returns what was there (or the item itself when
	// it can't be equipped).
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null) return null;
		if (item.baseItem == null)
		{
			Debug.LogWarning("Can't resolve the item ID of " + item.baseItemID);
			return item;
		}
		return Replace(item.baseItem.slot, item);
	}

	// Puts the item (or null, to empty it) into the slot and returns the previous one. An item
	// meant for another slot is handed back unchanged.
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem baseItem = (item != null) ? item.baseItem : null;
		if (slot == InvBaseItem.Slot.None || slot == InvBaseItem.Slot._LastDoNotUse)
		{
			if (item != null) Debug.LogWarning("Can't equip \"" + item.name + "\" because it doesn't specify an item slot");
			return item;
		}
		if (baseItem != null && baseItem.slot != slot) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		// InvAttachmentPoint is one of the game's scripts (src/), which this library can't name,
		// so its slot field and Attach method are reached by name.
		foreach (MonoBehaviour mb in GetComponentsInChildren<MonoBehaviour>(true))
		{
			Type type = mb.GetType();
			if (type.Name != "InvAttachmentPoint") continue;
			FieldInfo slotField = type.GetField("slot");
			if (slotField == null || (InvBaseItem.Slot)slotField.GetValue(mb) != slot) continue;
			MethodInfo attach = type.GetMethod("Attach", new Type[] { typeof(GameObject) });
			if (attach != null) attach.Invoke(mb, new object[] { baseItem != null ? baseItem.attachment : null });
		}
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		int index = (int)slot;
		if (slot == InvBaseItem.Slot.None || mItems == null || index < 0 || index >= mItems.Length) return null;
		return mItems[index];
	}
}
