/*
 * Freezes the master tank and blocks its Enemy1 firing while Guang's x scale shrinks as
 * boss_begin_time nears 7, then disables Enemy1 and after one more second pushes DW4_Bullet
 * forward at 10 units per second; once it passes local z 10, firing is restored and the parent
 * object removed.
 */
using UnityEngine;

public class DeputyWeapon4 : MonoBehaviour {
	public Tank DW4_Master;
	public Transform DW4_Bullet;
	Transform this_transform;
	public Transform Guang;
	public Transform Hui;
	float time1;
	// Use this for initialization
	void Start () {
		this_transform=transform;
		DW4_Master=this_transform.parent.parent.parent.parent.GetComponent<Tank>();
		DW4_Master.GetComponent<Enemy1>().Cannot_Fire=true;
		DW4_Master.GetComponent<Enemy1>().tank_firetime_0=10000.0f;
		Hui.transform.parent=null;
		}
	
	// Update is called once per frame
	void Update () {
		DW4_Master.tank_movespeed=0.0f;
		if(Main.Instance.boss_begin_time>=7.0f)
		{
			DW4_Master.GetComponent<Enemy1>().enabled=false;
			time1+=Time.deltaTime;
			}

		else
		{
			// Width is (7 - boss_begin_time) × 0.03 floored at 0: at 2 seconds it is 0.15, at 7 or
			// later 0.
			Guang.localScale=new Vector3(Mathf.Max(0.0f,(7.0f-Main.Instance.boss_begin_time)*0.03f),Guang.localScale.y,Guang.localScale.z);
			}

		if(time1>=1.0f)
		{
		DW4_Bullet.localPosition=new Vector3(DW4_Bullet.localPosition.x,DW4_Bullet.localPosition.y,DW4_Bullet.localPosition.z+10.0f*Time.deltaTime);
			if(Hui.transform)
			{
				Hui.transform.position=this_transform.position;
			}
	}
		if(DW4_Bullet.localPosition.z>10.0f)
		{
			DW4_Master.GetComponent<Enemy1>().enabled=true;
			DW4_Master.GetComponent<Enemy1>().tank_firetime_0=1.0f;
			DW4_Master.GetComponent<Enemy1>().Cannot_Fire=false;
			Destroy(this_transform.parent.gameObject);
			}
		// If the master dies first, the parent is removed without re-enabling Enemy1.
		if(DW4_Master.tank_life<=0)
		{
			Destroy(this_transform.parent.gameObject);
			}
	}
	void OnTriggerEnter(Collider other)
	{
		// Only tanks whose Tank_ID parity differs from the master's are hit; each loses its full
		// tank_life_0, clamped at zero.
		if(other.transform.parent!=null&&other.transform.parent.GetComponent<Tank>()&&other.transform.parent.GetComponent<Tank>().Tank_ID%2!=DW4_Master.Tank_ID%2)
		{
			other.transform.parent.GetComponent<Tank>().tank_life-=other.transform.parent.GetComponent<Tank>().tank_life_0;
			other.transform.parent.GetComponent<Tank>().tank_life=Mathf.Max(0,other.transform.parent.GetComponent<Tank>().tank_life);
			other.transform.parent.GetComponent<Tank>().LifeChange();
			}
		if(other.GetComponent<Build>())
		{
			// Any Build touched loses 22% of its base life, truncated: BuildLife_0 of 1000 gives
			// -220.
			other.transform.GetComponent<Build>().BuildLifeChange((int)(-0.22f*other.transform.GetComponent<Build>().BuildLife_0));
			other.transform.GetComponent<Build>().LifeCheck();
			}
		}
}
