/*
 * Free-look flying control. Mouse motion turns the object, and W/S, A/D and Space/LeftControl move
 * it forward/back, left/right and up/down along its own axes at MM_speed1 units per second.
 */
using UnityEngine;

public class Mouse_Move : MonoBehaviour {
	
	public float MM_speed;
	public float MM_speed1;
	float mm_x;
	float mm_y;
	private Transform this_transform;
	
	//--------------------------------------------------//
	void Start () {
		this_transform=transform;
	}
	
	//--------------------------------------------------//
	void Update () {
		mm_x=Input.GetAxis("Mouse X");
		mm_y=Input.GetAxis("Mouse Y");
		// Mouse Y pitches, negated so moving the mouse up tilts the view up, and Mouse X yaws;
		// both are scaled by MM_speed and frame time.
		this_transform.Rotate(-mm_y*MM_speed*Time.deltaTime,mm_x*MM_speed*Time.deltaTime,0);
		// Zeroing z after each Rotate removes the roll that combined local pitch and yaw would
		// build up, keeping the horizon level.
		this_transform.eulerAngles=new Vector3(this_transform.eulerAngles.x,this_transform.eulerAngles.y,0);
		if(Input.GetKey(KeyCode.W)){
			// Translate works in local space, so W follows the view direction including its pitch;
			// holding W and D at MM_speed1=5 moves about 7.07 units per second diagonally.
			this_transform.Translate(new Vector3(0,0,1*MM_speed1*Time.deltaTime));	
		}
		if(Input.GetKey(KeyCode.S)){
			this_transform.Translate(new Vector3(0,0,-1*MM_speed1*Time.deltaTime));	
		}
		if(Input.GetKey(KeyCode.A)){
			this_transform.Translate(new Vector3(-1*MM_speed1*Time.deltaTime,0,0));	
		}
		if(Input.GetKey(KeyCode.D)){
			this_transform.Translate(new Vector3(1*MM_speed1*Time.deltaTime,0,0));	
		}
		if(Input.GetKey(KeyCode.Space)){
			this_transform.Translate(new Vector3(0,1*MM_speed1*Time.deltaTime,0));	
		}
		if(Input.GetKey(KeyCode.LeftControl)){
			this_transform.Translate(new Vector3(0,-1*MM_speed1*Time.deltaTime,0));	
		}
	}
}
