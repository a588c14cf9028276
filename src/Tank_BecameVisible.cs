/*
 * Mirrors this renderer's visibility into the public on flag, which Unity's visibility callbacks
 * or outside callers can toggle.
 */
using UnityEngine;

public class Tank_BecameVisible : MonoBehaviour {
	public bool on = false;

	void Start () {

	}

	void Update () {

	}

	void OnBecameVisible (){
	    On ();
		Debug.Log("ON");
	}
	
	void OnBecameInvisible () {
	    Off ();
		Debug.Log("OFF");
	}
	
	public void On () {
	    on = true;
	}
	
	public void Off () {
	    on = false;
	}
}
