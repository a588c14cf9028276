/*
 * Drives two smoke emitters from the player's health fraction. HuaPing1 first winds down from its
 * initial rate at 8 per second, then follows the formula. For example, at 20% health its rate is
 * (1 - 0.6) * 20 = 8. HuaPing2 uses 0.6 instead of 0.4, giving 4 at 20% health, and it turns off
 * at zero life.
 */
using UnityEngine;

public class HuaPing : MonoBehaviour {
	public Player1 player1;
	public bool hp1= true;
	public ParticleSystem HuaPing1;
	public ParticleSystem HuaPing2;
	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
		if (hp1){
			HuaPing1.emissionRate = Mathf.Max (0f, HuaPing1.emissionRate - 8f * Time.deltaTime) ;
			if (HuaPing1.emissionRate == 0f){
				hp1 = false;
			}
		}else{
			HuaPing1.emissionRate = (1 - ( 1f * player1.tank_life/  player1.tank_life_0 + 0.4f)) * 20;
		}
		if ( player1.tank_life > 0){
			HuaPing2.emissionRate = ( 1 - ( 1f *  player1.tank_life/  player1.tank_life_0 + 0.6f)) * 20;
		}else{
			HuaPing2.emissionRate = 0;
		}
	}
}
