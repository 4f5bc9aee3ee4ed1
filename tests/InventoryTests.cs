/*
 * Builds an inventory from bare game objects: a database with two items, a hero with a weapon
 * attachment point, and bag and equipment slots made by Slot. It checks that EquipItems equips
 * listed ids at a level within the item's range. It checks that EquipRandomItem eventually equips
 * the sword and places its model under the weapon point. It also checks that tapping slots moves
 * items through UIItemSlot.heldItem.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : Game
{
	/// <summary>
	/// Adds a child carrying InvAttachmentPoint for one slot; the test later expects the equipped
	/// weapon's model to appear beneath it.
	/// </summary>
	static Transform Point(GameObject owner, InvBaseItem.Slot slot)
	{
		GameObject point = new GameObject(slot + "Point");
		point.transform.parent = owner.transform;
		point.AddComponent<InvAttachmentPoint>().slot = slot;
		return point.transform;
	}

	/// <summary>
	/// Each slot gets a child label reading Empty, which Text(name) then reads for the slot's shown
	/// item.
	/// </summary>
	static T Slot<T>(string name) where T : UIItemSlot
	{
		GameObject slot = new GameObject(name);
		GameObject label = new GameObject("Label");
		label.transform.parent = slot.transform;
		label.AddComponent<UILabel>().text = "Empty";
		return slot.AddComponent<T>();
	}

	[Fact]
	public void ExamplesEquipListedAndRandomItemsAndSlotsSwapThem()
	{
		InvDatabase items = new GameObject("Items").AddComponent<InvDatabase>();
		InvBaseItem sword = new InvBaseItem { id16 = 0, name = "Sword", slot = InvBaseItem.Slot.Weapon, attachment = EngineHost.MakePrefab("SwordModel") };
		InvBaseItem shield = new InvBaseItem { id16 = 1, name = "Shield", slot = InvBaseItem.Slot.Shield, minItemLevel = 3, maxItemLevel = 5 };
		items.items.Add(sword);
		items.items.Add(shield);
		GameObject hero = new GameObject("Hero");
		Transform hand = Point(hero, InvBaseItem.Slot.Weapon);
		hero.AddComponent<EquipItems>().itemIDs = new[] { 1 };
		Wait(0.1f);
		InvEquipment gear = hero.GetComponent<InvEquipment>();
		InvGameItem worn = gear.GetItem(InvBaseItem.Slot.Shield);
		Assert.Same(shield, worn.baseItem);
		Assert.InRange(worn.itemLevel, 3, 5);
		// Once it has equipped its list, the EquipItems component is expected to be gone from the
		// hero.
		Assert.Null(hero.GetComponent<EquipItems>());

		GameObject button = new GameObject("RandomItem");
		button.AddComponent<EquipRandomItem>().equipment = gear;
		Wait(0.1f);
		// A random pick may land on the shield, so the button is tapped up to ten times until the
		// weapon slot is filled.
		for (int i = 0; i < 10 && gear.GetItem(InvBaseItem.Slot.Weapon) == null; i++)
		{
			Tap("RandomItem");
		}
		Assert.Same(sword, gear.GetItem(InvBaseItem.Slot.Weapon).baseItem);
		Assert.Equal(1, hand.childCount);
		Assert.StartsWith("SwordModel", hand.GetChild(0).name);

		InvGameItem onArm = gear.GetItem(InvBaseItem.Slot.Shield);
		UIItemStorage bag = new GameObject("Bag").AddComponent<UIItemStorage>();
		InvGameItem spare = new InvGameItem(1, shield);
		bag.Replace(0, spare);
		UIStorageSlot bagSlot = Slot<UIStorageSlot>("BagSlot");
		bagSlot.storage = bag;
		UIEquipmentSlot shieldSlot = Slot<UIEquipmentSlot>("ShieldSlot");
		shieldSlot.equipment = gear;
		shieldSlot.slot = InvBaseItem.Slot.Shield;
		Wait(0.1f);
		Assert.Equal(spare.name, Text("BagSlot"));
		Assert.Equal(onArm.name, Text("ShieldSlot"));

		// The first tap lifts the bag's shield into heldItem. The second puts it on the arm and
		// holds the worn one. The third drops that one into bag slot 0, so nothing stays held.
		Tap("BagSlot");
		Assert.Same(spare, UIItemSlot.heldItem);
		Assert.Equal("Empty", Text("BagSlot"));
		Tap("ShieldSlot");
		Assert.Same(spare, gear.GetItem(InvBaseItem.Slot.Shield));
		Assert.Same(onArm, UIItemSlot.heldItem);
		Tap("BagSlot");
		Assert.Same(onArm, bag.GetItem(0));
		Assert.Null(UIItemSlot.heldItem);
		Assert.Equal(onArm.name, Text("BagSlot"));
		Assert.Empty(EngineHost.Exceptions);
	}
}
