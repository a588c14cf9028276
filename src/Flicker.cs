/*
 * Fades the alpha of the renderer's "_TintColor" up and down. The coroutine started in Start waits
 * Flicker_time seconds, adds one to Flicker_x and starts itself again, so Flicker_x counts elapsed
 * periods. Update raises alpha toward Flicker_Max while that count is even and lowers it toward
 * Flicker_Min while it is odd.
 */
using UnityEngine;
using System.Collections;

public class Flicker : MonoBehaviour {
	public bool Flicker_0;
	public int  Flicker_x;
	public float Flicker_speed;
	public float Flicker_time;
	public float Flicker_Max;
	public float Flicker_Min;
	
	void Start () {
		StartCoroutine(DD(Flicker_time));
	}
	IEnumerator  DD(float TIME1)  {
		yield return new WaitForSeconds(TIME1);
		Flicker_x=Flicker_x+1;
		StartCoroutine(DD(Flicker_time));
	}
	void Update () {
		if(Flicker_x%2==0){
			// Example: with Flicker_speed 0.5 and a 0.1 s frame, alpha 0.3 becomes 0.35, and it is
			// capped at Flicker_Max.
			GetComponent<Renderer>().material.SetColor("_TintColor", new Color(GetComponent<Renderer>().material.GetColor("_TintColor").r, GetComponent<Renderer>().material.GetColor("_TintColor").g,GetComponent<Renderer>().material.GetColor("_TintColor").b, Mathf.Min(Flicker_Max, GetComponent<Renderer>().material.GetColor("_TintColor").a+Flicker_speed*Time.deltaTime)));
		}
		if(Flicker_x%2==1){
			GetComponent<Renderer>().material.SetColor("_TintColor", new Color(GetComponent<Renderer>().material.GetColor("_TintColor").r, GetComponent<Renderer>().material.GetColor("_TintColor").g,GetComponent<Renderer>().material.GetColor("_TintColor").b, Mathf.Max(Flicker_Min, GetComponent<Renderer>().material.GetColor("_TintColor").a-Flicker_speed*Time.deltaTime)));
		}
	}
}
