/*
 * Destructible prop that is armed by a shell hit through TriggerEnter or, for certain names, by
 * any collision, and that explodes once its timer reaches Boom_time. The explosion effect depends
 * on the object's name, and the default case spawns the shared can blast after handing it the tank
 * credited with the hit.
 */
using UnityEngine;

public class Can : MonoBehaviour
{	
	public CanState canstate;
	public Bullet5_5 Can_Boom;
	public bool Can_Boom0;
	
	Transform this_transform;
	
	float time;
	public float Boom_time;
	
	int x=0;
	
	public Tank can_master;
	
	// Use this for initialization
	void Start ()
	{
	  this_transform=transform;
	}
	
	
	
	
	
	// Update is called once per frame
	void Update() 
	{
	
	  if(Can_Boom0)
	  {
	     time+=Time.deltaTime;
	   }
	   // With Boom_time at 0, the prop explodes in the first Update after arming.
	   if(time>=Boom_time&&Can_Boom0)
	  {
	      boom();
	      canstate=CanState.Nothing;
	  }
	        
	}
	

	public void OnCollisionEnter(Collision other) 
	{
	    //箱子爆炸
	  if(name.Contains("Can4")||name.Contains("Daoju03")||name.Contains("DaoJu13_01_0")||name.Contains("DaoJu20")||name.Contains("DaoJu01"))
	  {
	       // Colliders whose names contain Place, Bulid, DaoJu or Cube are ignored; any other
	       // collision arms the prop.
	       if(!other.gameObject.name.Contains("Place")&&!other.gameObject.name.Contains("Bulid")
	       &&!other.gameObject.name.Contains("DaoJu")&&!other.gameObject.name.Contains("Cube"))
	       {
	          Bullet bullet=(Bullet)other.gameObject.GetComponent("Bullet");
	         Can_Boom0=true;
	       
	       }
	  
	  }
	   
	 }
	
	
	
	
	//判定（爆炸）
	public  void TriggerEnter(Transform other)
	{
		
		if(other.tag.CompareTo("Bullet1")==0)
		{
	 	    Bullet bullet=(Bullet)other.gameObject.GetComponent("Bullet");
	 	    can_master=bullet.Bullet_Master;
	 	     if(!name.Contains("luzhang"))
	 	     {
	 	       // These kinds arm the prop and keep flying; any other kind, such as 0 or 3, is
	 	       // removed on the hit.
	 	       if(bullet.bullet_kind==5||bullet.bullet_kind==5.5f||bullet.bullet_kind==10||bullet.bullet_kind==2||bullet.bullet_kind==4||bullet.bullet_kind==1)
		          {
		             
		             Can_Boom0=true;
		          }
		          else
		          {
		             Can_Boom0=true;
		             Destroy(other.gameObject);
		          }
	            }
	            else
	            {
	             // Props whose names contain luzhang are never armed: they only show a hit effect
	             // and absorb the shell.
	             Instantiate(TX_Manage.Instance.TX_Hit,this_transform.position,TX_Manage.Instance.TX_Can_Bullet5_5.transform.rotation);
	             Destroy(other.gameObject);
	            }
	          
	          
	 
		}
		
		
	}
	
	
	//爆炸
	public void boom()
	{
	   Can_Boom0=false;
	   canstate=CanState.Boom;
	   
	   if(gameObject.name.Contains("Can4")||gameObject.name.Contains("Daoju03"))
	   {
	      Instantiate(TX_Manage.Instance.woodBoom,this_transform.position+new Vector3(0,0.5f,0),Can_Boom.transform.rotation);
	   }
	   else if(gameObject.name.Contains("DaoJu13_01_0")||gameObject.name.Contains("DaoJu20")||gameObject.name.Contains("DaoJu01"))
	   {
	       if(gameObject.name.Contains("DaoJu13_01_0"))
	       {
	         Instantiate(TX_Manage.Instance.wallBoom,this_transform.position,Can_Boom.transform.rotation);
	       }
	       else
	       {
	         Instantiate(TX_Manage.Instance.stoneBoom,this_transform.position,Can_Boom.transform.rotation);
	       }
	   }
	   else
	   {
	       // The blast prefab gets the tank stored from the last shell hit; a prop armed only by
	       // collision passes whatever can_master holds, possibly null.
	       TX_Manage.Instance.TX_Can_Bullet5_5.Master_Set(can_master);
	       Instantiate(TX_Manage.Instance.TX_Can_Bullet5_5,this_transform.position,TX_Manage.Instance.TX_Can_Bullet5_5.transform.rotation);
	   }
	  
	     Destroy(gameObject);
	  
	
	
	}
	
	
	
	
	
	

}
