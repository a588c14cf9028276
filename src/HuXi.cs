/*
 * Pulses the scale of this object like breathing. Every `time` seconds the phase flips. Even
 * phases shrink toward Min and odd phases grow toward Max, both at `speed` per second. The x and y
 * scales are set to the same value and z is set to zero.
 */
using UnityEngine;

public class HuXi : MonoBehaviour {
	public float Min ,Max,speed , time;
	
	private Transform this_transform;
	private float time0 = 0;
	private int big = 0;
	/// <summary>
	/// Because size starts at 0, the first Update clamps it straight up to Min.
	/// </summary>
	private float  size;
	// Use this for initialization
	void Start () {
		this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		time0  += Time.deltaTime ;
		if ( time0 >= time){
			time0 = 0 ;
			big ++ ;
		}
		if (big % 2 ==0){
			size = Mathf.Max (Min , size - speed * Time.deltaTime);
			this_transform.localScale = new Vector3 ( size , size , 0);
		}else{
			size = Mathf.Min (Max , size + speed * Time.deltaTime);
			this_transform.localScale = new Vector3 ( size , size , 0);
			
		}
	}
}
