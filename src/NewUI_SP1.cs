/*
 * Clears sp0 at start if any object tagged "Main" is found.
 */
using UnityEngine;

public class NewUI_SP1 : MonoBehaviour {
	private Transform this_transform;
	public Vector3 sca1;
	private bool sp0;
	void Start () {
		sp0 = true;
		this_transform = transform;
		if(GameObject.FindGameObjectWithTag("Main")){
			sp0 = false;
		}
	}
	
	void Update () {
	}
}
