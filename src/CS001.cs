/*
 * Moves along local x at speed units per second and replays the attached particle system each time
 * it has travelled distance units from the point of the last replay.
 */
using UnityEngine;

public class CS001 : MonoBehaviour {
	
	Vector3 Pos0;
	public float distance;
	public float speed;											//プレイヤーの移動速度
	private Transform this_transform;
	
	//----------------------------------------------------------------//
	void Start () {
		this_transform=transform;
	}
	void Update () {
		// Pos0 starts at the world origin, so the first replay fires as soon as the object is
		// distance or more away from (0,0,0).
		float distance1=Vector3.Distance(Pos0,this_transform.position);
		if(distance1>=distance){
		Pos0=this_transform.position;
		particleSystem.Play();
		}
		this_transform.Translate(Time.deltaTime*speed,0,0);		//プレイヤーの移動速度とPosに足される数値
	}
}
