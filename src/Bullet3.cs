using UnityEngine;

public class Bullet3 : Bullet {
	


	// Use this for initialization
	void Start () 
	{
	  
	  this_transform=transform;
	  // Kind must be set before SetSpeed reads it.
	  bullet_kind=3;
	  SetSpeed();
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateMoveBullet();
	}
	
	
	
	

	

}
