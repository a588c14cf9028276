/*
 * Each frame, moves this object onto the world position of the object tagged Player1_zb, if one
 * exists.
 */
using UnityEngine;

public class M_BOX6 : MonoBehaviour 
{	
	private Transform this_transform;
	
	void Start () 
	{
	   this_transform=this.transform;
	}
	
	void Update () 
	{ 
	  if(GameObject.FindGameObjectWithTag("Player1_zb")) 
		 {
		  this_transform.position=GameObject.FindGameObjectWithTag("Player1_zb").transform.position; 
		 } 
	}
}
