// Stand-in for the NGUI UI kit: InvBaseItem, an item definition of the inventory example: its id,
// the equipment slot it fits, the range of levels a copy may have and the model shown when worn.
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

	public int id;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;

	/// <summary>
	/// Model put on the matching InvAttachmentPoint while the item is equipped (may be null).
	/// </summary>
	public GameObject attachment;
}
