/*
 * A component with empty Start and Update, so adding it changes no behaviour.
 */
using UnityEngine;

public class PS_F : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
