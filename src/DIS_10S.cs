using UnityEngine;
using System.Collections;

public class DIS_10S : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the object 10 seconds after it starts.
		StartCoroutine (DD(10.0f));
	}
	
	// Update is called once per frame
	void Update () {
	}
	IEnumerator DD(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
		Destroy (gameObject);
	}
}
