// Part of the small NGUI replacement written from the game's calls: InvGameItem, one item made
// from an InvBaseItem, with a quality and a level.
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
	}

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	public int baseItemID
	{
		get { return mBaseItemID; }
	}

	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}

	// "Quality BaseName", as NGUI shows it; null without a base item.
	public string name
	{
		get { return (baseItem != null) ? quality + " " + baseItem.name : null; }
	}
}
