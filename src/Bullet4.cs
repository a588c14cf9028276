using UnityEngine;

public class Bullet4 : Bullet {
	
	


	// Use this for initialization
	void Start () 
	{
	   this_transform=transform;
	   this_transform=transform;
	   // SetSpeed is never called here, so the speed stays at whatever the prefab holds.
	   bullet_kind=4;
	} 
	
	// Update is called once per frame
	void Update ()
	 {
	   // X and Y scale each grow by 0.1 per second, so the projectile widens as it flies.
	   this_transform.localScale=new Vector3(this_transform.localScale.x+0.1f*Time.deltaTime,this_transform.localScale.y+0.1f*Time.deltaTime,this_transform.localScale.z);
		UpdateMoveBullet();
	}
}
