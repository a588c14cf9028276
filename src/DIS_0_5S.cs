using UnityEngine;
using System.Collections;

public class DIS_0_5S : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the object 0.5 seconds after it starts.
		StartCoroutine (DD(0.5f));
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
