/*
 * Each frame, grows the object's scale by 0.1 on every axis and lowers its material's _TintColor
 * alpha by 0.03, so it expands while fading.
 */
using UnityEngine;

public class quan : MonoBehaviour {
	
	private Transform this_transform;
	
	// Use this for initialization
	void Start () {
		this_transform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		this_transform.localScale = 
		new Vector3(this_transform.localScale.x + 0.1f,
		            this_transform.localScale.y + 0.1f,
		            this_transform.localScale.z + 0.1f);
		
		// Steps are per frame, not per second, and alpha is not clamped: starting at 1, it drops
		// below 0 on frame 34.
		this_transform.renderer.material.SetColor("_TintColor"
		                                          ,new Color(this_transform.renderer.material.GetColor("_TintColor").r,
		                                                      this_transform.renderer.material.GetColor("_TintColor").g,
		                                                     this_transform.renderer.material.GetColor("_TintColor").b,
		                                                     this_transform.renderer.material.GetColor("_TintColor").a - 0.03f));
		
	}
}
