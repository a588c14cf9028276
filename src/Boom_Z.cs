/*
 * Spawns boom_z1_num Boom_Z1 fragments at this position; each fragment parents itself under this
 * transform in its own Start.
 */
using UnityEngine;

public class Boom_Z : MonoBehaviour {
	
	public Boom_Z1 boom_z1;
	public int boom_z1_num;
	
	//--------------------------------------------------//
	void Start () {
		for(int Boom_Z1_Num=0;Boom_Z1_Num<boom_z1_num;Boom_Z1_Num++){
			// Set on the referenced Boom_Z1 before copying, so each clone's copied field holds
			// this transform.
			boom_z1.Boom_Z1_Parent=transform;	//燃烧的火焰为蒸汽的子物体		
			Instantiate(boom_z1,transform.position,boom_z1.transform.rotation);
		}
	}
	
	//--------------------------------------------------//
	void Update () {
	
	}
}
