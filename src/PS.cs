/*
 * Once in Start, scales this effect piece to match PS_0's local x scale. Particle start size and
 * speed, light range and local position are all multiplied by that factor.
 */
using UnityEngine;

public class PS : MonoBehaviour {

	public Transform PS_0;
	public float ps_x;
	private Transform this_transform;

	//----------------------------------------//
	void Start () {
		this_transform=transform;
		ps_x=PS_0.transform.localScale.x;

		// Each component is optional; an object with neither one still has its position scaled.
		if(this_transform.GetComponent<ParticleSystem>()){
			this_transform.GetComponent<ParticleSystem>().startSize*=ps_x;
			this_transform.GetComponent<ParticleSystem>().startSpeed*=ps_x;
		}
		if(this_transform.GetComponent<Light>()){
			this_transform.GetComponent<Light>().range*=ps_x;
		}
		// With a factor of 2, a piece at local (0,1,0) moves to (0,2,0), keeping its offset in
		// proportion to the scaled effect.
		this_transform.localPosition=new Vector3(this_transform.localPosition.x*ps_x,this_transform.localPosition.y*ps_x,this_transform.localPosition.z*ps_x);
	}
	
	//----------------------------------------//
	void Update () {
	
	}
}
