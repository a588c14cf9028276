/*
 * Animates an emblem anchored to the object tagged HZ0. Start copies that object's rotation,
 * places this one 0.1 above it at scale 0.23 and hides HZ2. Each frame while an HZ0 exists, the
 * emblem follows HZ0's x and z, sinks 0.009 per frame to 0.12 above it and shrinks 0.01 per frame.
 * These steps are per frame, not scaled by time.
 */
using UnityEngine;
using System.Collections;

public class HuiZhang : MonoBehaviour {
	public Transform HZ2;
	public Transform HZ0;
	private Transform this_transform;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		// Requires an object tagged HZ0 to exist when Start runs.
		this_transform.rotation = GameObject.FindGameObjectWithTag ("HZ0").transform.rotation;
		this_transform.position = new Vector3 (GameObject.FindGameObjectWithTag ("HZ0").transform.position.x , GameObject.FindGameObjectWithTag ("HZ0").transform.position.y + 0.1f , GameObject.FindGameObjectWithTag ("HZ0").transform.position.z);
		this_transform.localScale = new Vector3 (0.23f , 0.23f ,1f);
		HZ2.transform.localScale = new Vector3 (0f , 0f , 0f);
	}
	
	// Update is called once per frame
	void Update () {
		if (GameObject.FindGameObjectWithTag ("HZ0")){
			this_transform.position = new Vector3 (GameObject.FindGameObjectWithTag ("HZ0").transform.position.x ,  Mathf.Max ((this_transform.position.y - 0.009f) , GameObject.FindGameObjectWithTag ("HZ0").transform.position.y + 0.12f)  , GameObject.FindGameObjectWithTag ("HZ0").transform.position.z);
			this_transform.localScale = new Vector3 (Mathf.Max (this_transform.localScale.x - 0.01f , 0.01f) ,  Mathf.Max (this_transform.localScale.y - 0.01f , 0.01f)  , 1f);
			// The scale goes from 0.23 to 0.07 in about 16 frames. After that HZ2 grows by 0.3 per
			// frame up to 1.2.
			if (this_transform.localScale.x <= 0.07f){
				HZ2.transform.localScale = new Vector3 (Mathf.Min (HZ2.transform.localScale.x + 0.3f , 1.2f) , Mathf.Min (HZ2.transform.localScale.y + 0.3f , 1.2f) , 0f);
				// This runs on every frame past the threshold. The first coroutine to finish
				// destroys the object, 2 s after the threshold was first reached.
				StartCoroutine (HZ (2f));
			}
		}
	}
	
	IEnumerator  HZ (float TIME1){
		yield return new WaitForSeconds (TIME1);
		Destroy (this.gameObject);
	}
}
