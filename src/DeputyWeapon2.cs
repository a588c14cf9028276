/*
 * Once the Fire_0 countdown ends, detaches and climbs at 10 units per second to height 13, then
 * aims at the player's tank every frame and flies along local up at 20; below -0.14 it spawns
 * TX_Bullet5_5 at ground height and destroys itself.
 */
using UnityEngine;

public class DeputyWeapon2 : MonoBehaviour {
	public Tank DW2_Master;
	Transform this_transform;
	public float Fire_0;
	bool zt1,zt2;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		// Each new missile puts the shared boss timer back to 1.5, which DeputyWeapon and
		// DeputyWeapon4 compare against 5 and 7.
		Main.Instance.boss_begin_time=1.5f;
			DW2_Master=this_transform.parent.parent.parent.GetComponent<Tank>();
		zt1=false;
		zt2=false;
		}
	
	// Update is called once per frame
	void Update () {
				Fire_0-=Time.deltaTime;
		if(Fire_0<=0.0f&&this_transform.position.y<13.0f)
			{

					this_transform.parent=null;
					this_transform.Translate(0.0f,10.0f*Time.deltaTime,0.0f);

				}
		else if(this_transform.position.y>=13.0f)
		{
			if(!zt1)
				{
						this_transform.LookAt(Main.Instance.Main_Player_Tank0.transform);
						this_transform.eulerAngles=new Vector3(this_transform.eulerAngles.x+90,this_transform.eulerAngles.y,this_transform.eulerAngles.z);
						}
			
				
			this_transform.Translate(0.0f,20.0f*Time.deltaTime,0.0f);

			}
		if(this_transform.position.y<-0.14f)
		{
			TX_Manage.Instance.TX_Bullet5_5.Master_Set(DW2_Master);
			Instantiate(TX_Manage.Instance.TX_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),TX_Manage.Instance.TX_Bullet5_5.transform.rotation);

			Destroy(gameObject);

			}
	}
}
