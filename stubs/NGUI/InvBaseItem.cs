// Part of the small NGUI replacement written from the game's calls: InvBaseItem, an item kind of
// the inventory example's database.
using UnityEngine;

[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Shoulders,
		Bracers,
		Boots,
		Trinket,
		_LastDoNotUse,
	}

	// The item's id within its database (InvDatabase.FindByID packs databaseID << 16 | id16).
	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	// The model shown at the InvAttachmentPoint of the item's slot when equipped.
	public GameObject attachment;
}
