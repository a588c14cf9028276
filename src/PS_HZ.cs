/*
 * Spawns one copy of ps_hz 0.1 s after Start, using this object's position and rotation at that
 * moment rather than at Start.
 */
using UnityEngine;
using System.Collections;

public class PS_HZ : MonoBehaviour {
	
	public Transform ps_hz;
	
	void Start () {
		StartCoroutine(One(0.1f));
	}
	IEnumerator One(float TIME1){
		yield return new WaitForSeconds(TIME1);
		Instantiate(ps_hz,transform.position,transform.rotation);// 粒子火视线到炮口轨迹

	}
	//-------------------------------------//
	void Update () {

	}
}
