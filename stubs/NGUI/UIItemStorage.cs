// Stand-in for the NGUI UI kit: UIItemStorage, a bag of numbered item slots.
using System.Collections.Generic;
using UnityEngine;

public class UIItemStorage : MonoBehaviour
{
	Dictionary<int, InvGameItem> mItems = new Dictionary<int, InvGameItem>();

	/// <summary>
	/// The item in the slot, or null.
	/// </summary>
	public InvGameItem GetItem(int slot)
	{
		InvGameItem item;
		mItems.TryGetValue(slot, out item);
		return item;
	}

	/// <summary>
	/// Puts the item (null empties the slot) into the slot and returns what was there.
	/// </summary>
	public InvGameItem Replace(int slot, InvGameItem item)
	{
		InvGameItem prev = GetItem(slot);
		mItems[slot] = item;
		return prev;
	}
}
