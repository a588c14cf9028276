/*
 * Flag progress y starts at 100. It falls 12 per second while the player is in and recovers 30 per
 * second, capped at 100.
 */
using UnityEngine;

public class Box_RW_Flag : MonoBehaviour {
	
	public Transform flag;
	public float y ;
	private bool playerin;
	
	void Start () {
		y = 100;
	}
	
	public void PlayerIn(){
		playerin = true;
	}
	public void PlayerOut(){
		playerin = false;
	}
	
	void Update () {
		if ( playerin == true ){
			y -= 12 * Time.deltaTime;
		}
		else{
			y = Mathf.Min( 100 , y + 30 * Time.deltaTime );
		}
		// A y of 100 puts the flag at -0.4, 50 at -1.2 and 0 at -2.0.
		flag.transform.localPosition = new Vector3(0, -0.4f - (1-y/100) * 1.6f ,0);
	}
}
