// Stand-in for the NGUI UI kit: InvGameItem, one copy of an item definition with its own quality
// and level.
using UnityEngine;

[System.Serializable]
public class InvGameItem
{
	/// <summary>
	/// Twelve grades, worst first (the examples cast 0..11).
	/// </summary>
	public enum Quality
	{
		Poor,
		Worn,
		Common,
		Sturdy,
		Fine,
		Improved,
		Crafted,
		Superior,
		Rare,
		Enchanted,
		Epic,
		Legendary,
	}

	public Quality quality = Quality.Common;
	public int itemLevel = 1;

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	/// <summary>
	/// The definition given at construction, else the one the databases hold under the id.
	/// </summary>
	public InvBaseItem baseItem
	{
		get
		{
			if (mBaseItem == null) mBaseItem = InvDatabase.FindByID(mBaseItemID);
			return mBaseItem;
		}
	}
}
