/*
 * Once in Start, multiplies the attached particle system's start size and speed by the object's
 * local x scale, so a scale of 2 doubles both.
 */
using UnityEngine;

public class CS4 : MonoBehaviour {
	
	public ParticleSystem cs4_ps;//被修改的粒子
	public float x;


	
	//-------------------------------------//
	void Start () {
	
		cs4_ps=transform.gameObject.GetComponent<ParticleSystem>();
		x=transform.localScale.x;
		cs4_ps.startSize*=x;
		cs4_ps.startSpeed*=x;
	}
	
	//-------------------------------------//
	void Update () {
	}
}
