/*
 * Equips this object once at startup with the items listed by ID, then removes the script. It
 * reuses the object's InvEquipment or adds one, looks up each ID in InvDatabase, and gives each
 * found item a random quality and level before equipping it.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to equip a specific item by the item's ID.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems: MonoBehaviour
{
	public int[] itemIDs;
	
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			// Ensure we have InvEquipment reference
			var eq = GetComponent<InvEquipment>();

			if (eq == null)
			{
				eq = gameObject.AddComponent<InvEquipment>();
			}

			// Random.Range with ints excludes the upper bound, so quality is cast from 0 through
			// 11.
			int itemQualityMax = 12;
			
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int id = itemIDs[i];
				InvBaseItem item = InvDatabase.FindByID(id);

                if (item != null)
                {
                    InvGameItem gameItem = new InvGameItem(id, item);
                    gameItem.quality = (InvGameItem.Quality)Random.Range(0, itemQualityMax);
                    gameItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
                    eq.Equip(gameItem);
                }
                else
                {
                    // An unknown ID is skipped with a warning, and the rest are still equipped.
                    Debug.LogWarning("Can't resolve the item ID of " + id);
                }
			}
		}

		// Runs even when itemIDs is null or empty, so the component never stays after its first
		// Start.
		Destroy(this);
	}
}
