// Stand-in for the NGUI UI kit: InvEquipment, the items a character wears, one per slot. Wearing or
// removing an item also swaps the model on the character's InvAttachmentPoint of that slot.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	/// <summary>
	/// Wears the item in the slot its definition names; returns the item it replaced.
	/// </summary>
	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts the item (null empties the slot) into the slot and returns what was there. An item
	/// meant for another slot is refused and returned unchanged.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		if (bi != null && bi.slot != slot) return item;

		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;

		InvAttachmentPoint[] points = GetComponentsInChildren<InvAttachmentPoint>();
		for (int i = 0; i < points.Length; ++i)
		{
			if (points[i].slot == slot) points[i].Attach(bi != null ? bi.attachment : null);
		}
		return prev;
	}

	/// <summary>
	/// The item worn in the slot, or null.
	/// </summary>
	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		return mItems[(int)slot];
	}
}
