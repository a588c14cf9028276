using UnityEngine;

public class Bullet : MonoBehaviour {

	public bulletState  bulletstate;
	public float   bullet_speed=2;
	public int   bullet_power=1;
	public   Tank  Bullet_Master;
	public bool  Bullet_USED;
	public int  bullet_id;
	public int  bullet_tank_id;
	public int    bullet_net_0;
	public bool  bullet_used;
	public Transform bullet_parent;
	public  string  bullet_name;
	public  float   bullet_kind;
	public  int   bullet_belongto_tank;
	
	
	protected    Transform   m_transform;
	public  Transform  Bullet_Head;
	public  Transform  Bullet_TX1;
	public  Transform  Bullet_TX2;
	
	
	public   float bullet_time;
	
	
	public float bullet_x;
	public float bullet_y;
	public int  bullet_face;
	
	
	public Transform this_transform;

    void Start()
	{
	    this_transform=transform;
	    m_transform=this_transform;
	}
	
	/// <summary>
	/// Power is copied from the tank at the moment of the call, so a later change to the tank's
	/// power does not affect this shell. A tank destroyed since it fired still gives its id and
	/// power (the engine's null check counts it as null, so the object itself is tested).
	/// </summary>
	public void Master_Set(Tank Tank)
	{
	    Bullet_Master=null;
	    Bullet_Master=Tank;
	    if((object)Bullet_Master!=null)
	    {
	        bullet_belongto_tank=Bullet_Master.Tank_ID; 
	        bullet_power=Bullet_Master.tank_power;
	    }
	    
	}
	
	//子弹不同数据
	public void SetSpeed()
	{
	    if(this.bullet_kind==0)
	    {
	       bullet_speed=10;//默认子弹
	    }
	    else if(this.bullet_kind==1)
	    {
	       bullet_speed=8.5f;//火焰
	    }
	    else if(this.bullet_kind==2)
	    {
	       bullet_speed=8;
	    }
	    else if(this.bullet_kind==3)
	    {
	       bullet_speed=1.2f;//水焰
	    }
	    else if(this.bullet_kind==4)
	    {
	       bullet_speed=6;//毒焰
	    }
	    else if(this.bullet_kind==5)
	    {
	       bullet_speed=8;//导弹
	    }
	    else if(this.bullet_kind==5.5f)
	    {
	       bullet_speed=0;//导弹爆炸
	    }
	    else if(this.bullet_kind==10)
	    {
	       bullet_speed=0;//自身爆炸
	    }
	}
	
	void Update()
	{
		UpdateMoveBullet();
	}
	
	
	
	
	/// <summary>
	/// Moves the shell every frame and, for kinds 1 and 2, drops a trail effect each time the timer
	/// passes 0.05 s or 0.03 s, resetting it to zero.
	/// </summary>
	public void UpdateMoveBullet()   //子弹飞行
	{
		bullet_time+=Time.deltaTime;
		
		if(bullet_kind==1)
		{
			if(bullet_time>0.05f)
			{
				bullet_time=0;
				Instantiate(Bullet_TX1,this_transform.position,this_transform.rotation);
			
			}
		}
		
		if(bullet_kind==2)
		{
			if(bullet_time>0.03f)
			{
				bullet_time=0;
				Instantiate(Bullet_TX2,this_transform.position,this_transform.rotation);
			
			}
		}
		
		
		
		// Pitch and roll are zeroed each frame so the shell stays level and only its yaw steers
		// it.
		this_transform.eulerAngles=new Vector3(0f,this_transform.eulerAngles.y,0f);
		
		
		// Travel is along local -Z, so a prefab must face backwards along its flight path; at
		// speed 10 and 60 fps that is about 0.17 units per frame.
		this_transform.Translate(new Vector3(0f,0f,-1f*bullet_speed*Time.deltaTime));
		
	}
	
	
	/// <summary>
	/// Only the first matching prop type gets the hit; any trigger at all marks the shell for
	/// removal, even if none matched.
	/// </summary>
	void OnTriggerEnter(Collider  other)  //子弹信号
	{
		if((other.GetComponent<Build>())!=null )
		{
			other.GetComponent<Build>().TriggerEnter(this_transform);
		}
		else if((other.GetComponent<Chest>())!=null )
		{
			other.GetComponent<Chest>().TriggerEnter(this_transform);
		}
		else if((other.GetComponent<Can>())!=null )
		{
			other.GetComponent<Can>().TriggerEnter(this_transform);
		}
		else if((other.GetComponent<L_Tree>())!=null )
		{
			other.GetComponent<L_Tree>().TriggerEnter(this_transform);
		}
		
		//消失
		bulletstate =  bulletState.Destroy;
		
	}
	
	
	
	



}
