/*
 * Holds a detached hit box at the master tank's Fire_Animation_Transform0 pose that stops most
 * enemy Bullet1 projectiles and loses the shooter's tank_power per hit until destroyed.
 */
using UnityEngine;

public class DeputyWeapon6 : MonoBehaviour {
	public Tank DW6_Master;
	public int DW6_Life;
	Transform this_transform;
	Bullet BB;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		GetComponent<BoxCollider>().size=new Vector3(GetComponent<BoxCollider>().size.x,GetComponent<BoxCollider>().size.y*2,GetComponent<BoxCollider>().size.z*6);
		DW6_Master=this_transform.parent.parent.parent.transform.GetComponent<Tank>();
		// Life scales with the master's base life: tank_life_0 of 50 gives (int)5005.
		DW6_Life=(int)(1000.1f*DW6_Master.tank_life_0);
		}
	
	// Update is called once per frame
	void Update () {
		// Detaches the parent every frame so it stops following the hierarchy and is placed
		// explicitly below.
		this_transform.parent.transform.parent=null;
		if (DW6_Master)
		{
			this_transform.parent.transform.position=DW6_Master.Fire_Animation_Transform0.position;
			this_transform.parent.transform.eulerAngles=DW6_Master.Fire_Animation_Transform0.eulerAngles;
			}
		}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag.CompareTo("Bullet1")==0)
		{
			BB=(Bullet)other.gameObject.GetComponent("Bullet");
			if(BB.Bullet_Master.Tank_ID%2!=DW6_Master.Tank_ID%2)
			{
				// These kinds pass through untouched, though they still drain life below.
				if(BB.bullet_kind==5||BB.bullet_kind==5.5f||BB.bullet_kind==10||BB.bullet_kind==1||BB.bullet_kind==2)
				{
				}
				else
				{
				if(BB.bullet_kind!=3)
				{
				TX_Manage.Instance.TX_Hit_Set(other.transform.position,other.transform.rotation);
				}
				Destroy(other.gameObject);
				}
			DW6_Life=DW6_Life-BB.Bullet_Master.tank_power;
			if(DW6_Life<=0)
			{
				Destroy(gameObject);
				}
			}

			}
		}
}
