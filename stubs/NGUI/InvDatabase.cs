// Stand-in for the NGUI UI kit: InvDatabase, a component holding item definitions; the active
// databases of the scene are searched together.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	/// <summary>
	/// The active databases of the scene.
	/// </summary>
	public static InvDatabase[] list
	{
		get { return FindObjectsOfType<InvDatabase>(); }
	}

	/// <summary>
	/// The item definition with this id in any active database, or null.
	/// </summary>
	public static InvBaseItem FindByID(int id)
	{
		InvDatabase[] dbs = list;
		for (int i = 0; i < dbs.Length; ++i)
		{
			List<InvBaseItem> its = dbs[i].items;
			for (int j = 0; j < its.Count; ++j)
			{
				if (its[j].id == id) return its[j];
			}
		}
		return null;
	}
}
