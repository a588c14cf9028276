/*
 * Missile shell of kind 5 that moves through the base Bullet flight and ends by spawning the
 * Bullet5_Bullet5_5 blast, either 0.4 seconds after Start or on touching a qualifying collider.
 * Both paths first pass the owner to the blast prefab through Master_Set, then place the clone at
 * the shell's x and z with y fixed at 0.134, and destroy the shell.
 */
using UnityEngine;
using System.Collections;

public class Bullet5 : Bullet {

	 public  Bullet5_5  Bullet5_Bullet5_5;
	 public  Transform Bullet5_Bullet5_5_0;
	
	
	// Use this for initialization
	void Start () 
	{
	  this_transform=transform;
	  
	  bullet_kind=5;  		    //导弹
	  SetSpeed();
	  // This is the fuse: if no trigger has destroyed the shell first, it bursts after 0.4
	  // seconds.
	  StartCoroutine(DD(0.4f));
	  
	  
	}
	
	// Update is called once per frame
	void Update () 
	{
		UpdateMoveBullet();
	}
	
	IEnumerator DD(float TIME1)
	{
	    yield return new WaitForSeconds(TIME1); //延迟时间可调
	    // Destroy waits until the end of the frame, so the two lines after it still run and the
	    // blast is still spawned.
	    DestroyObject(gameObject);
	    Bullet5_Bullet5_5.Master_Set(Bullet_Master);
	    Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag.CompareTo("Enemy1")==0)
		{
		    // A hit on the tank whose id matches bullet_belongto_tank, the shooter recorded by
		    // Master_Set, is ignored and the shell flies on.
		    if(bullet_belongto_tank!=other.transform.parent.GetComponent<Enemy1>().Tank_ID)
		    {
		       Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		       Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		       DestroyObject(gameObject);
		    }
		   
		}
		else if(other.tag.CompareTo("Player_1")==0)
		{
		    if(bullet_belongto_tank!=other.transform.parent.GetComponent<Player1>().Tank_ID)
		    {
		       Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		       Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		       DestroyObject(gameObject);
		    }
		  
		}
		else if(other.tag.CompareTo("Can")==0)
		{
		   Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		   Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		   DestroyObject(gameObject);

		}
		else if(other.tag.CompareTo("Chest")==0)
		{
		   Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		   Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		   DestroyObject(gameObject);

		}
		else if(other.tag.CompareTo("Untagged")==0)
		{
		    // An untagged collider that carries NewBorn or Enemy1_JC lets the shell pass; any
		    // other untagged collider sets it off.
		    if(other.GetComponent<NewBorn>())
		    {
		    
		    }
		    else
		    {
		       if(other.GetComponent<Enemy1_JC>())
		       {
		       
		       }
		       else
		       {
		            Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		           Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		           DestroyObject(gameObject);
		       }
		      
		    }
		   

		}
		else if(other.GetComponent<Build>()!=null)
		{
		    // A building already in the FiveDestroy state does not stop the shell.
		    if(other.GetComponent<Build>().BuildDestroy!=BuildState.FiveDestroy)
		    {
		        Bullet5_Bullet5_5.Master_Set(Bullet_Master);
		       Instantiate(Bullet5_Bullet5_5,new Vector3(this_transform.position.x,0.134f,this_transform.position.z),Bullet5_Bullet5_5.transform.rotation);
		       DestroyObject(gameObject);
		    }
		    
		}
	} 





}
