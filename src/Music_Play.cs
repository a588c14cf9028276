/*
 * Starts the AudioSource on the same GameObject once, at Start.
 */
using UnityEngine;

public class Music_Play : MonoBehaviour {

	void Start () {
		GetComponent<AudioSource>().Play();
	}

	void Update () {
	
	}
}
