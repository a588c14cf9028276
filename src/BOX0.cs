/*
 * Turns a spawn marker into a pickup. Start keeps or rolls a kind number X, folds some values onto
 * others, and sets the marker to a fixed height. It then clones one prefab chosen by Y and X at
 * that spot and destroys the marker. Y 0 clones the Box component prefab after writing X into its
 * box_kind, while Y 1 maps X to one of thirteen Transform prefabs.
 */
using UnityEngine;

public class BOX0 : MonoBehaviour {
	
	public Box BOX0_BOX0;
	public Transform BOX0_BOX1;
	public Transform BOX0_BOX2;
	public Transform BOX0_BOX3;
	public Transform BOX0_BOX4;
	public Transform BOX0_BOX5;
	public Transform BOX0_BOX6;
	public Transform BOX0_BOX7;
	public Transform BOX0_BOXW1;
	public Transform BOX0_BOXW2;
	public Transform BOX0_BOXW3;
	public Transform BOX0_BOXW4;
	public Transform BOX0_BOXW5;
	public Transform BOX0_BOXW6;
	
	/// <summary>
	/// Kind number; it is replaced by a random value unless isPlayerCall is set, and is remapped
	/// before use.
	/// </summary>
	public int X;
	public int Y;//0.box1;1.box2
	
	public bool isPlayerCall;
	
	private GameObject obj;
	
	private Transform this_transform;
	void Start () {
		this_transform = transform ;
		// Integer Random.Range excludes its maximum, so this yields 1 to 15.
		if (!isPlayerCall) {
			X = Random.Range(1,16);		
		}
		// Folds several kinds onto others, e.g. a roll of 8 becomes 1 and 14 becomes 5; no target
		// value matches a later check, so a remapped value is not remapped again.
		if ( X == 4  ) {
			X = 3;
		}
		if ( X == 8  ) {
			X = 1;
		}
		if ( X == 9  ) {
			X = 2;
		}
		if ( X == 10  ) {
			X = 5;
		}
		if ( X == 14  ) {
			X = 5;
		}
		if ( X == 16  ) {
			X = 15;
		}
		if ( X == 6  ) {
			X = 7;
		}
		this_transform.position = new Vector3(this_transform.position.x,0.1214f,this_transform.position.z);
		if (Y == 0) {
			// box_kind is written on the referenced object just before cloning, so the new Box
			// copies this X.
			BOX0_BOX0.box_kind = X;
			Instantiate (BOX0_BOX0, this_transform.position, this_transform.rotation);
				}
		if (Y == 1) {
			// Cases 7 to 12 pick the W prefabs 1 to 6 and case 13 picks BOX7; an X with no case
			// spawns nothing here.
			switch ( X ) {
			case 1:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX1, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 2:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX2, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 3:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX3, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 4:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX4, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 5:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX5, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 6:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX6, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 7:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW1, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 8:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW2, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 9:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW3, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 10:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW4, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 11:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW5, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 12:
				obj  = ( ( Transform ) Instantiate (BOX0_BOXW6, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			case 13:
				obj  = ( ( Transform ) Instantiate (BOX0_BOX7, this_transform.position, this_transform.rotation) ).gameObject;
				break;
			}
		}
		// The marker removes itself whether or not anything was spawned.
		Destroy (gameObject);
	}
	
	void Update () {
		
	}
}
