/*
 * Collapses the object to zero scale while no camera sees it and sets unit scale when it becomes
 * visible, so any other starting scale is replaced.
 */
using UnityEngine;

public class CS1 : MonoBehaviour {
	
	private Transform this_transform;
	
	//Star or Resurn
	void Start () {
		this_transform=transform;
	}
	
	//Per frame update
	void Update () {
	
	}
	
	void OnMouseEnter () {
	
	}
	
	void OnBecameVisible () {
		this_transform.localScale=new Vector3(1,1,1);
	}
	
	void OnBecameInvisible () {
		this_transform.localScale=new Vector3(0,0,0);
	}
}
