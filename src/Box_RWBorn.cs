/*
 * Hidden spawn point that waits for its time kind. Once Challenge_Box_RW_time_kind matches
 * Box_RWBorn_Time_kind, it clones a task box chosen by the current mission. Below MinMission 10000
 * it adds that box to the minimap as kind 4. It then destroys itself, so it fires once.
 */
using UnityEngine;

public class Box_RWBorn : MonoBehaviour {

	public int Box_RWBorn_Time_kind;
	
	private Transform this_transform;
	private Transform box;
	
	void Start () {
		this_transform = transform ;
		Destroy(GetComponent<MeshRenderer>());
	}
	
	void Update () {
		if ( Challenge.Instance.Challenge_Box_RW_time_kind == Box_RWBorn_Time_kind ){
			// The checks run in order, so mission 1 stage 2 and mission 2 stage 10 win before the
			// stage-only checks for 17 and 15.
			if ( Challenge.Instance.Challenge_Mission == 1 && Challenge.Instance.Challenge_MinMission == 2) {
				box = Instantiate (TX_Manage.Instance.RW_Box, this_transform.position, this_transform.rotation) as Transform;
			}
			else if ( Challenge.Instance.Challenge_Mission == 2 && Challenge.Instance.Challenge_MinMission == 10 ){
				box = Instantiate (TX_Manage.Instance.RW_Man_Box, this_transform.position, this_transform.rotation) as Transform;
			}
			else if ( Challenge.Instance.Challenge_MinMission == 17 ){
				box = Instantiate (TX_Manage.Instance.RW_Box, this_transform.position, this_transform.rotation) as Transform;
			}
			else if ( Challenge.Instance.Challenge_MinMission == 15 ){
				box = Instantiate (TX_Manage.Instance.RW_Box_Flag, this_transform.position, this_transform.rotation) as Transform;
			}
			if ( Challenge.Instance.Challenge_MinMission < 10000 ){
				Mini_Map.Instance.ADD_Mini_Map1(box , 4);
			}
			Destroy(gameObject);
		}
	}
}
