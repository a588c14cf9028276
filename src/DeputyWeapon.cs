/*
 * Runs a side gun on a boss tank: once Main's boss_dead_time and boss_begin_time both reach 5
 * seconds, it sets its yaw 190 or 170 degrees off the master's tank_PT by DW_kind, and spawns a
 * copy of the master's tank_bullet0 at DeputyWeapon_PK every half second.
 */
using UnityEngine;

public class DeputyWeapon : MonoBehaviour {
	public Tank DeputyWeapon_Master;
	public Transform DeputyWeapon_PK;
	public int DW_kind;
	Transform this_transform;
	public float time1;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		// The master is the Tank on the grandparent transform, looked up once.
		DeputyWeapon_Master=this_transform.parent.parent.GetComponent<Tank>();
		}
	
	// Update is called once per frame
	void Update () {
		if(DeputyWeapon_Master.Tank_Boss && Main.Instance.boss_dead_time>=5.0f && Main.Instance.boss_begin_time>=5.0f)
			{

			if(DW_kind==1)
				{
					
					this_transform.eulerAngles=new Vector3(DeputyWeapon_Master.tank_PT.eulerAngles.x,DeputyWeapon_Master.tank_PT.eulerAngles.y+190.0f,DeputyWeapon_Master.tank_PT.eulerAngles.z);
					}
				else if(DW_kind==2)
				{
				this_transform.eulerAngles=new Vector3(DeputyWeapon_Master.tank_PT.eulerAngles.x,DeputyWeapon_Master.tank_PT.eulerAngles.y+170.0f,DeputyWeapon_Master.tank_PT.eulerAngles.z);
					}
			
				time1+=Time.deltaTime;
				DeputyWeapon_Master.tank_bullet0.Master_Set(DeputyWeapon_Master);
				if(time1>=0.5f)
				{
					time1=0.0f;
					Instantiate(DeputyWeapon_Master.tank_bullet0,DeputyWeapon_PK.transform.position,DeputyWeapon_PK.transform.rotation);
					}



			}
	}
}
