// Stand-in for the NGUI UI kit: InvGameItem, one copy of an item definition with its own quality
// and level.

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

	InvBaseItem mBaseItem;

	/// <summary>
	/// The callers always give the definition, so the id is not needed to look it up.
	/// </summary>
	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItem = bi;
	}

	public InvBaseItem baseItem
	{
		get { return mBaseItem; }
	}
}
