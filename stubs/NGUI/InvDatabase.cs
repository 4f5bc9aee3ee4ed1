// Part of the small NGUI replacement written from the game's calls: InvDatabase, a list of item
// kinds. Every live database is in InvDatabase.list; an item's full id is
// databaseID << 16 | id16.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	static List<InvDatabase> mList = new List<InvDatabase>();

	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The live databases, in the order they came to life (destroyed ones drop out).
	public static List<InvDatabase> list
	{
		get
		{
			mList.RemoveAll(db => db == null);
			return mList;
		}
	}

	void Awake()
	{
		if (!mList.Contains(this)) mList.Add(this);
	}

	void OnDestroy()
	{
		mList.Remove(this);
	}

	public static InvBaseItem FindByID(int id32)
	{
		int dbID = id32 >> 16;
		int id16 = id32 & 0xFFFF;
		foreach (InvDatabase db in list)
		{
			if (db.databaseID != dbID) continue;
			foreach (InvBaseItem item in db.items)
			{
				if (item != null && item.id16 == id16) return item;
			}
		}
		return null;
	}
}
