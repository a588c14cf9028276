/*
 * Registers itself on the minimap as kind 2, spins 20 degrees per second, and each frame destroys
 * the Tank_0 of every non-null listed enemy. The first Player_1 contact either starts the boss and
 * removes this object (non-zero MinMission) or calls Learn.RW_Move.
 */
using UnityEngine;

public class Boss_Begin : MonoBehaviour {
	
	public bool BB_0;
	private Transform this_transform;
	
	void Start () {
		this_transform = transform ;  
        Mini_Map.Instance.ADD_Mini_Map1( this_transform , 2);
	}
	
	void Update () {
		this_transform.eulerAngles = new Vector3(0,this_transform.eulerAngles.y + 20 * Time.deltaTime,0);
		foreach (Enemy1 enemy in Main.Instance.m_EnemyList) {
			if ( enemy != null){		
				Destroy(enemy.Tank_0);
			}
		}
	}
	void OnTriggerEnter(Collider other) {
		if(other.tag.CompareTo("Player_1") == 0 && BB_0 == false ){
			BB_0 = true;
			if ( Challenge.Instance.Challenge_MinMission != 0 ){			
				AI.Instance.Boss_TS2_On();
				AI.Instance.BOSS_ADD();
				Destroy(gameObject);	
			}
			else{
				Learn.Instance.RW_Move();
			}
		}
	}
}
