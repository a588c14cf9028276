/*
 * On start, tags this object MX, scales it by 1.5, attaches it under MX_0 and places it according
 * to MX_tank; MX0 holds arrays of these components.
 */
using UnityEngine;

public class MX : MonoBehaviour 
{	
	public Transform MX_0;
	public int MX_tank=1;  
	public Vector3 MX_Down;
	
	private Transform this_transform;
	
	void Start () 
	{  
       this_transform=this.transform;	 
	   this_transform.tag="MX";
	   this_transform.localScale=new Vector3(1.5f,1.5f,1.5f);	
	   this_transform.parent=MX_0;
	 
	   this_transform.localRotation=new Quaternion(0,0,0,0); 
	  // Values 1 to 7 all place it at MX_Down, which is read in MX_0's local space because
	  // parenting happens first; other values keep the position left by reparenting.
	  switch(MX_tank)
	  {
		case 1:
		{ 
		this_transform.localPosition=MX_Down;
		break;
		}
		case 2:
		{ 
		this_transform.localPosition=MX_Down;
		break;
		}
		case 3:
		{ 
		this_transform.localPosition=MX_Down;
		break;
		}	  
		case 4:
		{
		this_transform.localPosition=MX_Down;
		break;
		}
		case 5:
		{ 
		this_transform.localPosition=MX_Down;
		break;
		}
		case 6:
		{
		this_transform.localPosition=MX_Down;
		break;
		}
		case 7:
		{ 
		this_transform.localPosition=MX_Down;
		break;
		}
	  }
	}
	
	void Update () 
	{ 
	}	 
}
