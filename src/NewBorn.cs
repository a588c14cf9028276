/*
 * Marks a spawn point as free or taken: its trigger sets NewBorn_0 false while a collider whose
 * parent has a Tank is inside and true when such a collider leaves, and NewBornManage reads the
 * flag to pick free points.
 */
using UnityEngine;

public class NewBorn : MonoBehaviour {

	public bool NewBorn_0=true;

	void Start () {
		// Removes the first child at start; the object needs at least one child, or GetChild
		// throws.
		Destroy(transform.GetChild(0).gameObject);
	}

	void Update () {
	
	}

	void OnTriggerEnter(Collider other) {

		if(other.transform.parent!=null)
		{
			if(other.transform.parent.transform.GetComponent<Tank>())
			{
				NewBorn_0 = false;
			}
		}
	}

	void OnTriggerStay(Collider other) {
		
		if(other.transform.parent!=null)
		{
			if(other.transform.parent.transform.GetComponent<Tank>())
			{
				NewBorn_0 = false;
			}
		}
	}

	/// <summary>
	/// Exit frees the point even if another tank remains inside, but that tank's next OnTriggerStay
	/// marks it taken again.
	/// </summary>
	void OnTriggerExit(Collider other) {
		
		if(other.transform.parent!=null)
		{
			if(other.transform.parent.transform.GetComponent<Tank>())
			{
				NewBorn_0 = true;
			}
		}
	}
}
