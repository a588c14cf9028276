/*
 * Fades the material's _TintColor alpha every frame: TM_0 at 0 lowers it, 1 raises it, and any
 * other value leaves it alone.
 */
using UnityEngine;

public class TouMing : MonoBehaviour {
    public int TM_0 = 0;
    public Color TM_Color;
    public float TM_speed_0=0.001f;
    public int TM_speed=2;
	
	void Start () {
	    // Keeps the starting tint in TM_Color; Update reads the live material color instead.
	    TM_Color = renderer.material.GetColor("_TintColor");
	}
	
	void Update () {
		if(TM_0==0){
			// The step is per frame, not per second: with the defaults 2*0.001, alpha changes by
			// 0.002 per frame, so fading from 1 to 0 takes 500 frames.
			renderer.material.SetColor("_TintColor",new Color(renderer.material.GetColor("_TintColor").r,renderer.material.GetColor("_TintColor").g,renderer.material.GetColor("_TintColor").b,renderer.material.GetColor("_TintColor").a - TM_speed*TM_speed_0));
	    }
		if(TM_0==1){
			renderer.material.SetColor("_TintColor",new Color(renderer.material.GetColor("_TintColor").r,renderer.material.GetColor("_TintColor").g,renderer.material.GetColor("_TintColor").b,renderer.material.GetColor("_TintColor").a + TM_speed*TM_speed_0));
	    }
	}
}
