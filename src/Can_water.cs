/*
 * Water container whose two particle systems start with emission off and turn it on when a
 * Bullet1-tagged shell enters its trigger.
 */
using UnityEngine;

public class Can_water : MonoBehaviour {


	public bool  Can_water0;
	public ParticleSystem Can_water_PS1;
	public ParticleSystem Can_water_PS2;
	
	// Use this for initialization
	void Start () 
	{
	  Can_water_PS1.enableEmission = false;
	  Can_water_PS2.enableEmission = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void Water_Open()
	{
	   Can_water_PS1.enableEmission = true;
	   Can_water_PS2.enableEmission = true;
	}
	
	void OnTriggerEnter(Collider other) 
	{
		
		if(other.tag.CompareTo("Bullet1")==0)
		{
	 	    Bullet bullet=(Bullet)other.gameObject.GetComponent("Bullet");
	 	     // Kinds 5, 5.5, 10, 2 and 4 pass through; any other kind is removed after the water
	 	     // is opened.
	 	     if(bullet.bullet_kind==5||bullet.bullet_kind==5.5f||bullet.bullet_kind==10||bullet.bullet_kind==2||bullet.bullet_kind==4)
		    {
		       Water_Open();
		    }
		    else
		    {
		       Water_Open();
		       Destroy(other.gameObject);
		    }
	          
	          
	 
		}
		
		
	}
	
	
	
	
}
