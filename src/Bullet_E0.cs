using UnityEngine;

public class Bullet_E0 : Bullet {

	// Use this for initialization
	void Start () 
	{
	  // Only caches the transform; kind and speed keep their inspector values.
	  this_transform=transform;
	}
	
	// Update is called once per frame
	void Update ()
	 {
	}
}
