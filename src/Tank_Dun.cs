/*
 * Reparents this object, picks its starting scale from its lifetime, and destroys it once that
 * lifetime ends, using a coroutine. A lifetime under five seconds sets kind 1, which spins and
 * shrinks the object every frame.
 */
using UnityEngine;
using System.Collections;

public class Tank_Dun : MonoBehaviour {
    public int Tank_Dun_Kind = 0;
	public float Tank_Dun_Time = 0f;
	public Transform Tank_Dun_Parent;
	private Transform this_transform;
	
	void Start () {
	    this_transform = transform;
		this_transform.parent = Tank_Dun_Parent;
		if(Tank_Dun_Time < 5f){
		    Tank_Dun_Kind=1;
			this_transform.localScale=new Vector3(200f,200f,200f);
		}
		else{
		    this_transform.localScale=new Vector3(120f,120f,120f);
		}
		StartCoroutine (MM(Tank_Dun_Time));
	}
	
	
	IEnumerator MM (float TIME1) 
	{
	yield return new WaitForSeconds (TIME1);
    Destroy (gameObject);
	}
	
	void Update () {
	    if(Tank_Dun_Kind==1){
		    // 0.05*2000 gives 100 degrees per second around the local Y axis.
		    this_transform.Rotate(0f,0.05f*2000f*Time.deltaTime,0f);
		    // Each axis shrinks by 80 units per second and is clamped at 120, so going from 200
		    // down to 120 takes one second.
		    this_transform.localScale=new Vector3(Mathf.Max(this_transform.localScale.x-80f*Time.deltaTime,120f),
			                                      Mathf.Max(this_transform.localScale.y-80f*Time.deltaTime,120f),
												  Mathf.Max(this_transform.localScale.z-80f*Time.deltaTime,120f));
		}
	}
}
