/*
 * Drives a flame particle system whose start size is set to 2 and snaps to 0.7 after 0.05 s. The
 * size then keeps growing 4 per second while the system moves 31.1 units per second along local z.
 */
using UnityEngine;
using System.Collections;

public class PS_Fire001 : MonoBehaviour {
	
	public ParticleSystem PS_fire1;
	//----------------------------------------------//
	void Start () {
		PS_fire1.startSize=2f;
		StartCoroutine(DD1(0.05f));//变小的时间
		
	}
	//----------------------------------------------//
	IEnumerator DD1(float TIME1){
		yield return new WaitForSeconds(TIME1);
		// Overwrites whatever growth Update added during the first 0.05 s.
		PS_fire1.startSize=0.7f;//变小的程度
		
	}
	//----------------------------------------------//
	void Update () {
		// Rebuilding the position pins local x and y to 0 each frame, so only z advances.
		PS_fire1.transform.localPosition=new Vector3(0,0,PS_fire1.transform.localPosition.z+31.1f*Time.deltaTime);
		PS_fire1.startSize+=4f*Time.deltaTime;
	
	}
}
