using UnityEngine;

public class Bullet5_5 : Bullet {
	
	public  Transform  quan;//范围显示
	 float quan_x=0.2f;

	// Use this for initialization
	void Start ()
	{
	   this_transform=transform;
	   // Kind 5.5 gives zero speed, so the burst stays where it was spawned.
	   bullet_kind=5.5f;  //导弹爆炸
	   SetSpeed();
	   TX_Manage.Instance.Camera_Boom(transform);
	}
	
	
	// Update is called once per frame
	void Update () 
	 {
		 UpdateMoveBullet();
		 if(quan)
	    {
	       // The ring grows by a step that shrinks by 0.01 each frame and never goes below 0.01,
	       // so it slows down but keeps growing.
	       if(quan_x>0.01f)
	       {
	          quan_x-=0.01f;
	       }
	       quan.transform.localScale=new Vector3(quan.localScale.x+quan_x,quan.localScale.x+quan_x,quan.localScale.x+quan_x);
	
	    }
	}
	
	

}
