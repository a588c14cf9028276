/*
 * Reward pickup. Start settles a reward kind, rolls a pseudo-random factor s0, and sizes
 * Box_Gold_Num from it and the current map's medal or money values. It keeps only the matching
 * Box_Gold_Mob model. Update spins that model's first child and removes the pickup after 30 s.
 */
using UnityEngine;

public class Box_Gold : MonoBehaviour {

	public int Box_Gold_Kind;
	public Transform[] Box_Gold_Mob = new Transform[5];
	public int Box_Gold_Num_Min;
	public int Box_Gold_Num_Max;
	public int Box_Gold_Num;

	public int s1;
	public int s2;
	public int s0;
	
	private int Map_Medal;
	private int Map_Money;
	
	private Transform Mob;
	
	private float time1;
	
	// Use this for initialization
	void Start () {
		
		// The kind is rolled only when it is 0 and MinMission is below 10000: 46% kind 4, 45% kind
		// 3, and 3% each for kinds 1, 2 and 5.
		if ( Box_Gold_Kind == 0 && Challenge.Instance.Challenge_MinMission < 10000 ){
			
			int ss = Random.Range( 0 , 100 );
			if ( ss >= 0 && ss < 46  ){
				Box_Gold_Kind = 4;
			}
			else if ( ss >= 46 && ss < 91 ){
				Box_Gold_Kind = 3;
			}
			else if ( ss >= 91 && ss < 94 ) {
				Box_Gold_Kind = 1;
			}
			else if ( ss >= 94 && ss < 97 ) {
				Box_Gold_Kind = 2;
			}
			else if ( ss >= 97 && ss < 100 ) {
				Box_Gold_Kind = 5;
			}
		}
		// The cast truncates, so s1 and s2 are 1 to 100; e.g. 37 × 54 = 1998, and |98 − 19| gives
		// s0 = 79.
		s1 = (int)(Random.Range(1f , 100.99f));
		s2 = (int)(Random.Range(1f , 100.99f));
		s0 = s1 * s2 ;
		s0 = (Mathf.Abs(((s0 % 100) - (s0 / 100)) / 1 ));
		
		Map_Medal = 0 ;
		Map_Money = 0;
		if ( Challenge.Instance.Challenge_MinMission < 10000 ){
			// The table is indexed by MinMission − 1, so this branch needs a MinMission of at
			// least 1.
			Map_Medal = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission - 1].Maps_Reward;
			Map_Money = GameDictionary.Instance.GD_GD_C0[Challenge.Instance.Challenge_MinMission- 1].Maps_Money;
		}
		else{
			
			Map_Medal = 10;
			Map_Money = 10;
		}
		
		// Each case sets the amount, keeps one model and destroys the other four. The kind must be
		// 1 to 5 here, because Mob is used right after the switch.
		switch (Box_Gold_Kind){
			case 1:
				if ( Challenge.Instance.Challenge_MinMission >= 10002 ) {
					Box_Gold_Num = 5;
				}
				else{
					Box_Gold_Num = (s0/10);
				}
				Mob = Box_Gold_Mob[0];
				Destroy(Box_Gold_Mob[1].gameObject);
				Destroy(Box_Gold_Mob[2].gameObject);
				Destroy(Box_Gold_Mob[3].gameObject);
				Destroy(Box_Gold_Mob[4].gameObject);
				break;
			case 2:
				Box_Gold_Num = (s0/10);
				Mob = Box_Gold_Mob[1];
				Destroy(Box_Gold_Mob[0].gameObject);
				Destroy(Box_Gold_Mob[2].gameObject);
				Destroy(Box_Gold_Mob[3].gameObject);
				Destroy(Box_Gold_Mob[4].gameObject);
				break;
			case 3:
				// Scaled by the map value: an s0 of 79 with Map_Medal 50 gives 39.
				Box_Gold_Num = (int)(s0*0.01f*Map_Medal);
				Mob = Box_Gold_Mob[2];
				Destroy(Box_Gold_Mob[0].gameObject);
				Destroy(Box_Gold_Mob[1].gameObject);
				Destroy(Box_Gold_Mob[3].gameObject);
				Destroy(Box_Gold_Mob[4].gameObject);
				break;
			case 4:
				Box_Gold_Num = (int)(s0*0.01f*Map_Money);
				Mob = Box_Gold_Mob[3];
				Destroy(Box_Gold_Mob[0].gameObject);
				Destroy(Box_Gold_Mob[1].gameObject);
				Destroy(Box_Gold_Mob[2].gameObject);
				Destroy(Box_Gold_Mob[4].gameObject);
				break;
			case 5:
				if ( Challenge.Instance.Challenge_MinMission == 10002 ) {
					int danjia = Random.Range(4,8);
					Box_Gold_Num = danjia;
				}
				else{
					// Uses a tenth of the money scale: an s0 of 79 with Map_Money 200 gives 15.
					Box_Gold_Num = (int)(s0*0.001f*Map_Money);
				}
				Mob = Box_Gold_Mob[4];
				Destroy(Box_Gold_Mob[0].gameObject);
				Destroy(Box_Gold_Mob[1].gameObject);
				Destroy(Box_Gold_Mob[2].gameObject);
				Destroy(Box_Gold_Mob[3].gameObject);
				break;
		}
		// From here on, Mob is the kept model's first child, which Update rotates on an axis
		// chosen by kind.
		Mob = Mob.GetChild(0).transform;
		transform.position = new Vector3( transform.position.x , 0.1f , transform.position.z) ;
	}
	
	// Update is called once per frame
	void Update () {
		if ( Box_Gold_Kind == 1 ){
			Mob.Rotate(0,0,100*Time.deltaTime);
		}
		else if ( Box_Gold_Kind == 2 ){
			Mob.Rotate(0,0,100*Time.deltaTime);
		}
		else if ( Box_Gold_Kind == 3 ){
			Mob.Rotate(0,100*Time.deltaTime,0);
		}
		else if ( Box_Gold_Kind == 4 ){
			Mob.Rotate(100*Time.deltaTime,0,0);
		}
		else if ( Box_Gold_Kind == 5 ){
			Mob.Rotate(0,0,100*Time.deltaTime);
		}
		
		time1 += Time.deltaTime;
		if ( time1 > 30 ){
			Destroy(gameObject);
		}
	}
}
