using UnityEngine;

public class Bullet1 : Bullet
 {

	
	// Use this for initialization
	void Start ()
	{
	    
	    this_transform=transform;
	    // Must precede SetSpeed so the kind-1 speed and trail apply.
	    bullet_kind=1;
	    SetSpeed();
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateMoveBullet();
	}
	
	

}
