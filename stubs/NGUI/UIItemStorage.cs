// Stand-in for the NGUI UI kit: UIItemStorage, a bag of numbered item slots.
using System.Collections.Generic;
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	List<InvGameItem> mItems = new List<InvGameItem>();

	/// <summary>
	/// The item in the slot, or null.
	/// </summary>
	public InvGameItem GetItem(int slot)
	{
		return (slot >= 0 && slot < mItems.Count) ? mItems[slot] : null;
	}

	/// <summary>
	/// Puts the item (null empties the slot) into the slot and returns what was there.
	/// A negative slot is refused and the item returned unchanged.
	/// </summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		if (slot < 0) return item;
		while (mItems.Count <= slot) mItems.Add(null);
		InvGameItem prev = mItems[slot];
		mItems[slot] = item;
		return prev;
	}
}
