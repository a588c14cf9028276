// Stand-in for the NGUI UI kit: InvEquipment, the items a character wears, one per slot. Wearing or
// removing an item also swaps the model on the character's InvAttachmentPoint of that slot.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse - 1];

	/// <summary>
	/// Wears the item in the slot its definition names; returns the item it replaced, or the item
	/// itself when it cannot be worn.
	/// </summary>
	public InvGameItem Equip(InvGameItem item)
	{
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		if (bi == null)
		{
			Debug.LogWarning("Can't equip an item without a base item");
			return item;
		}
		return Replace(bi.slot, item);
	}

	/// <summary>
	/// Puts the item (null empties the slot) into the slot and returns what was there. An item
	/// meant for another slot is refused and returned unchanged.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		InvBaseItem bi = (item != null) ? item.baseItem : null;
		int index = (int)slot - 1;
		if (index < 0 || index >= mItems.Length) return item;
		if (item != null && (bi == null || bi.slot != slot)) return item;

		InvGameItem prev = mItems[index];
		mItems[index] = item;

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
		int index = (int)slot - 1;
		if (index < 0 || index >= mItems.Length) return null;
		return mItems[index];
	}
}
