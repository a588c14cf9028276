/*
 * Slides along local z with a decaying speed: it falls 0.43 per second until below 0.05, then 0.01
 * per second, so it eventually turns negative and drifts backwards.
 */
using UnityEngine;

public class PS_001 : MonoBehaviour {

	private Transform this_transform;
	public float ps_001_speed=0.4f;

	//---------------------------------------------------//
	void Start () {
		this_transform=transform;
		ps_001_speed=0.4f;
	}
	
	//---------------------------------------------------//
	void Update () {
		if(ps_001_speed<0.05f){
			ps_001_speed-=0.01f*Time.deltaTime;
		}
		else{
		ps_001_speed-=0.43f*Time.deltaTime;
		}
		// The factor 35 turns speed into units per second, so the starting 0.4 moves 14 units a
		// second; reaching 0.05 takes about 0.81 s.
		this_transform.Translate(new Vector3(0,0,ps_001_speed*Time.deltaTime*35));
	}
}
