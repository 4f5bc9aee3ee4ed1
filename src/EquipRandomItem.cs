using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple script that equips a random item from the global database when clicked.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;
		// Only the first item database is drawn from.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;

		int qualityPoints = 12; // Maximum number of different quality levels
		// The integer Random.Range excludes items.Count, so id is always a valid list index.
		int id = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[id];

		// Make a new item
		InvGameItem newItem = new InvGameItem(id, baseItem);
		// Quality falls in 0..11 because the maximum is excluded.
		newItem.quality = (InvGameItem.Quality)Random.Range(0, qualityPoints);
		newItem.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);

		// Equip this item
		equipment.Equip(newItem);
	}
}
