/*
 * Keeps this object's collider and gravity off until the shared Glass_2 instance sets glass2, then
 * enables both and lowers y_speed each frame.
 */
using UnityEngine;

public class Glass_1 : MonoBehaviour
{
	public bool Glass_bagin;
	public float x_speed;
	public float y_speed;
	public float z_speed;
	public float r_speed;
	int bb;
	void Start () 
	{
		x_speed=Random.Range(-500,500);
		y_speed=Random.Range(1000,2500);
		z_speed=Random.Range(1,1);
		// The integer overload excludes the maximum, so bb is 1, 2 or 3.
		bb=Random.Range(1,4);
		transform.GetComponent<BoxCollider>().enabled=false;
		transform.GetComponent<Rigidbody>().useGravity=false;

	}
	
	void Update () 
	{
		if (Glass_2.Instance.glass2) {
			transform.GetComponent<BoxCollider>().enabled=true;
			transform.GetComponent<Rigidbody>().useGravity=true;
			y_speed-=1500*Time.deltaTime;
		}
	
	}
}
