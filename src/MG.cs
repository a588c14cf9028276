/*
 * Each frame tunes the attached particle system and steps the object along local z by an amount
 * chosen from its local z. The step drops sharply once z passes 3 and again past 4.
 */
using UnityEngine;

public class MG : MonoBehaviour {

	public float MG_time;
	private Transform this_transform;
	float speed;

	//-------------------------------------//
	void Start () {
		this_transform=transform;
		MG_time=0;

	}
	
	//-------------------------------------//
	void Update () {
		MG_time+=Time.deltaTime;

		if(this_transform.localPosition.z>4.0f){
			this_transform.GetComponent<ParticleSystem>().startSpeed=8f;
			this_transform.GetComponent<ParticleSystem>().startLifetime=0.5f;
			speed=0.01f;
		}
		else if(this_transform.localPosition.z>3.0f){
			this_transform.GetComponent<ParticleSystem>().startSpeed=6f;
			this_transform.GetComponent<ParticleSystem>().startLifetime=0.6f;
			speed=0.7f;
		}
		else if(this_transform.localPosition.z<3.0f){
			this_transform.GetComponent<ParticleSystem>().startSpeed=3f;
			this_transform.GetComponent<ParticleSystem>().startLifetime=0.6f;
			speed=1f;
		}
		// The step is per frame, not scaled by Time.deltaTime, so speed 1 at 60 frames per second
		// moves 60 units a second. At exactly z=3.0 no branch matches, and the previous speed,
		// initially 0, is reused.
		this_transform.Translate(new Vector3(0,0,speed));
	}
}
