// Part of the small NGUI replacement written from the game's calls: UIItemSlot, the base of
// UIStorageSlot and UIEquipmentSlot. A tap swaps the held item (the one on the cursor) with the
// slot's through Replace; the label (given, or the first below the slot) shows the slot's item
// name, or its own first text when the slot is empty.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	// The item on the cursor, shared by all slots.
	public static InvGameItem heldItem;

	public UILabel label;

	string mEmptyText;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (heldItem == null && observedItem == null) return;
		heldItem = Replace(heldItem);
		ShowItem();
	}

	void Update()
	{
		ShowItem();
	}

	void ShowItem()
	{
		if (label == null) label = GetComponentInChildren<UILabel>();
		if (label == null) return;
		if (mEmptyText == null) mEmptyText = label.text;
		InvGameItem item = observedItem;
		string itemName = (item != null) ? item.name : null;
		label.text = (itemName != null) ? itemName : mEmptyText;
	}
}
