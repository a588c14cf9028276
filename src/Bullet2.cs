using UnityEngine;

public class Bullet2 : Bullet
 {
	
	float yy;

	// Use this for initialization
	void Start () 
	{
	    this_transform=transform;
	    bullet_kind=2;
	  // The starting height is captured here and reapplied after every move, which keeps the shell
	  // on its launch plane.
	  yy=this_transform.position.y;
	    SetSpeed();
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateMoveBullet();
		this_transform.position=new Vector3(this_transform.position.x,yy,this_transform.position.z);
	}
}
