/*
 * Holds two ten-slot arrays of MX references and exposes the last awakened instance statically.
 */
using UnityEngine;

public class MX0 : MonoBehaviour 
{
	public static MX0 Instance; 
	 
	public MX[] MX_A=new MX[10];  
	public MX[] MX_B=new MX[10];  
	
	void Awake()
  	{		
    	Instance = this; 
  	}	
	
	void Start () 
	{
	}   
	 
	void Update () 
	{ 
	}
}
