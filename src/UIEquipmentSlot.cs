using UnityEngine;

/// <summary>
/// Shows an equipment slot. When right-clicked, the item goes into the item storage.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Without equipment the slot shows empty.
	/// </summary>
	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	protected override InvGameItem Replace (InvGameItem item)
	{
		// Returning the incoming item unchanged means no swap takes place when equipment is
		// missing.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
