using UnityEngine;

public class Bullet0 : Bullet {
	
	 public Transform  Bullet0_tail;

	// Use this for initialization
	void Start () 
	{
	    // Kind is set before SetSpeed, which keys on it.
	    this_transform=transform;
	    bullet_kind=0;
	    SetSpeed();
	
	}
	
	// Update is called once per frame
	void Update () 
	  {
	   UpdateMoveBullet();
	  }
}
