using UnityEngine;

public class CUBE : MonoBehaviour {
	public  Transform Cube;
	Transform this_transform;
	float a =0.01f;
	
	// Use this for initialization
	void Start () 
	{
	   this_transform=transform; 
	}
	
	// Update is called once per frame
	void Update () 
	{
	   // The object drifts 0.01 along Z each frame, an amount tied to frame rate; touching an
	   // "other"-tagged trigger reverses it for good.
	   this_transform.position=new Vector3(transform.position.x,transform.position.y,transform.position.z+a);
	}
	
	void ZJ()
	{
	  
	
	}
	
	  void OnTriggerEnter(Collider other)
		{
			if(other.tag.CompareTo("other")==0)
			{
			  a=(-0.01f);
			}
		
		}
	
	
}
