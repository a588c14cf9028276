/*
 * Open and Close only set Fire002c_on_off; Update copies that flag every frame onto the emission
 * of the first seven particle systems and onto the light.
 */
using UnityEngine;

public class PS_Fire002c : MonoBehaviour {
		
	public ParticleSystem[] PS_fire002c;
	public Light PS_fire002_light;//火光亮光

	public bool Fire002c_on_off;//火
	//--------------------------------//
	void Start () {
	
	}
	
	public void Fire002c_Open () {//火点燃
		Fire002c_on_off=true;
	}

	public void Fire002c_Close () {//火关闭
		Fire002c_on_off=false;
	}
		
	//--------------------------------//
	void Update () {
		// The loop is fixed at seven, so PS_fire002c needs at least seven entries.
		for(int i=0;i<7;i++){
		PS_fire002c[i].enableEmission=Fire002c_on_off;
		}
		PS_fire002_light.enabled=Fire002c_on_off;
	}
}
