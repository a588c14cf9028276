/*
 * Starts the light at intensity 4 and lowers it by 40 per second, so it reaches 0 after 0.1 s.
 */
using UnityEngine;

public class PS_Light : MonoBehaviour {
	
	public Light ps_light;
	public bool Light_Restart;
	public float light_time;
	bool x;
	//-------------------------------------//
	void Start () {
		ps_light.intensity=4.0f;
	}
	
	//-------------------------------------//
	void Update () {
		ps_light.intensity-=40*Time.deltaTime;
	}
}
