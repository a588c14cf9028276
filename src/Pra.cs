/*
 * Each frame, shows one of two child transforms by scaling it to one and the other to zero
 * according to Pra_kind, and moves the object along +x and -z.
 */
using UnityEngine;

public class Pra : MonoBehaviour 
{
	//测试区
	public int Pra_kind = 2;
	public Transform Pra1;
	public Transform Pra2;
	Transform this_transform;
	// Use this for initialization
	void Start () 
	{
		this_transform = transform;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Pra_kind == 1)
		{
			Pra1.localScale = new Vector3(1,1,1);
			Pra2.localScale = new Vector3(0,0,0);
		}
		if(Pra_kind == 2)
		{
			Pra2.localScale = new Vector3(1,1,1);
			Pra1.localScale = new Vector3(0,0,0);
		}
		// The step is per frame, so at 60 fps the object drifts about 0.3 units per second along
		// each axis.
		this_transform.position = new Vector3(this_transform.position.x + 0.005f,this_transform.position.y,this_transform.position.z - 0.005f);
	}
}
