/*
 * Turns its own particle emission on only while the linked PS_Tu is in kind 3, which is set when
 * that object enters a Water-tagged trigger, and off otherwise.
 */
using UnityEngine;

public class PS_Water_Quan : MonoBehaviour {

	public PS_Tu ps_tu;
	
	//------------------------------------//
	void Start () {
	
	}
	
	//------------------------------------//
	void Update () {
		if(ps_tu.PS_tu_kind==3){
			transform.GetComponent<ParticleSystem>().enableEmission=true;
		}
		else{
			transform.GetComponent<ParticleSystem>().enableEmission=false;
		}
	}
}
