/*
 * An empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class NewBornS : MonoBehaviour {
	
	void Start () {

	}
	
	void Update () {
		
	}
}
