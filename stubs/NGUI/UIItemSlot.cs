// Stand-in for the NGUI UI kit: UIItemSlot, the base of the inventory example's slots. Clicking a
// slot swaps the item the player carries with the slot's item, so one click picks an item up and
// a click on another slot puts it down there.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	// The item picked up by the last click, carried to the next slot clicked.
	static InvGameItem mCarried;

	/// <summary>
	/// The item the slot shows.
	/// </summary>
	protected abstract InvGameItem observedItem { get; }

	/// <summary>
	/// Puts the item into the slot and returns what was there (or the item itself if refused).
	/// </summary>
	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		if (mCarried == null && observedItem == null) return;
		mCarried = Replace(mCarried);
	}
}
