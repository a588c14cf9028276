using UnityEngine;

/// <summary>
/// Shows a storage slot. When right-clicked, the item gets equipped.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Storage Slot")]
public class UIStorageSlot : UIItemSlot
{
	public UIItemStorage storage;
	public int slot;

	/// <summary>
	/// Without storage the slot shows empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (storage != null) ? storage.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Returning the incoming item unchanged means no swap takes place when storage is missing.
		return (storage != null) ? storage.Replace(slot, item) : item;
	}
}
