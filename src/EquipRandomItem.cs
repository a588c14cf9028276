using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how to equip a random item received from the database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null)
		{
			return;
		}

		// Only the first database's list is used, and it must exist.
		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) 
		{
			return;
		}

		int itemQualityMax = 12;

		// The position in that list is passed as the item's ID below.
		int index = Random.Range(0, items.Count);
		InvBaseItem item = items[index];
		InvGameItem gameItem = new InvGameItem(index, item);
		// The integer overload excludes the maximum, so quality is 0 to 11.
		gameItem.quality = (InvGameItem.Quality)Random.Range(0, itemQualityMax);
		gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(gameItem);
	}
}
