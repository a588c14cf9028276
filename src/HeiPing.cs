/*
 * Fades the _TintColor alpha of the material up or down by 0.01 each frame, according to the mode
 * in HeiPing_0. Start caches the original tint and the transform, so it must run before either
 * public call. HeiPing_up resets the tint to transparent black and begins the fade in.
 * HeiPing_down restores the cached tint and begins the fade out. The step is not scaled by time,
 * so a full 0-to-1 change always takes 100 frames.
 */
using UnityEngine;

public class HeiPing : MonoBehaviour {
	private Color HeiPing_Color_0;
	/// <summary>
	/// The value 0 means idle, 1 fading in and 2 fading out. The step keeps applying every frame
	/// while the mode stays set.
	/// </summary>
	private int HeiPing_0 = 0 ;
	private Transform this_transform;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		HeiPing_Color_0 = this_transform.renderer.material.GetColor("_TintColor");
	}
	
	// Update is called once per frame
	void Update () {
		if (HeiPing_0 == 1){
			this_transform.renderer.material.SetColor("_TintColor", new Color(this_transform.renderer.material.GetColor("_TintColor").r, this_transform.renderer.material.GetColor("_TintColor").g, this_transform.renderer.material.GetColor("_TintColor").b, this_transform.renderer.material.GetColor("_TintColor").a + 0.01f));
			
		}
		if (HeiPing_0 == 2){
			this_transform.renderer.material.SetColor("_TintColor", new Color(this_transform.renderer.material.GetColor("_TintColor").r, this_transform.renderer.material.GetColor("_TintColor").g, this_transform.renderer.material.GetColor("_TintColor").b, this_transform.renderer.material.GetColor("_TintColor").a - 0.01f));
			
		}
	}
	
	
	
	public void  HeiPing_up (){
		this_transform.renderer.material.SetColor("_TintColor", new Color(0f, 0f, 0f, 0f));
		HeiPing_0 = 1;
	}
	public void  HeiPing_down (){
		this_transform.renderer.material.SetColor("_TintColor", HeiPing_Color_0);
		HeiPing_0 = 2;
	}
}
