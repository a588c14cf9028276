/*
 * Builds and plays a timed effect around a Tank. Start sizes and places this object and HD3_UP
 * from the scaled BoxCollider of the tank's Fire_Animation_Transform0, moves HD3_UP under tank_PT,
 * and hides DL, DR, UL and UR. Once Tank_HD3_0 is set, Update runs a timer: after 0.1 s DL and DR
 * appear and slide toward x=0, and after 0.4 s UL and UR follow, each pair speeding up. When a
 * part reaches zero, its particle system turns on. From HD3_time both objects sink, and three
 * seconds later both are destroyed.
 */
using UnityEngine;

public class Tank_HD3 : MonoBehaviour {
	public Tank HD3_Tank;
	public bool Tank_HD3_0=false;
	public Transform HD3_UP;
	public Transform DL;
	public Transform DR;
	public Transform UL;
	public Transform UR;
	public int a1=0;
	private float HD_X;
	private float HD_Z;
	
	/// <summary>
	/// Sliding speeds in local units per second; each grows by 0.06 per second while its phase
	/// runs, so the slide accelerates.
	/// </summary>
	private float hd3_speed1 = 0.006f; 
	private float hd3_speed2 = 0.006f; 
	
	public float HD3_time=0f;
	
	public ParticleSystem PS1;
	public ParticleSystem PS2;
	public ParticleSystem PS3;
	public ParticleSystem PS4;
	
	private Transform this_transform;
	private float size;
	private float size_y;
	/// <summary>
	/// Seconds since Tank_HD3_0 became true; every phase in Update is timed from it.
	/// </summary>
	private float HD3_time1;
	
	
	void Start () 
	{
	    this_transform = transform;
		this_transform.parent = HD3_Tank.transform;
		// Base scale, multiplied below by size.
		this_transform.localScale=new Vector3(1657.093f,2209.456f,2209.456f);
		// size is 0.225 times the scaled collider width of Fire_Animation_Transform0, and size_y
		// uses its height; for example, localScale.x 2 and collider x 1 give size 0.45. That
		// transform must have a BoxCollider.
		size=0.225f*HD3_Tank.Fire_Animation_Transform0.localScale.x*HD3_Tank.Fire_Animation_Transform0.GetComponent<BoxCollider>().size.x;
		size_y=0.225f*HD3_Tank.Fire_Animation_Transform0.localScale.y*HD3_Tank.Fire_Animation_Transform0.GetComponent<BoxCollider>().size.y;
		this_transform.localScale=new Vector3(this_transform.localScale.x*size,
		                                      this_transform.localScale.y*size,
						                      this_transform.localScale.z*size);
		Debug.Log ("size"+size);
		
		a1=HD3_Tank.Tank_MX;
		DL.transform.localScale=new Vector3(0f, 0f, 0f);
		DR.transform.localScale=new Vector3(0f, 0f, 0f);
		UL.transform.localScale=new Vector3(0f, 0f, 0f);
		UR.transform.localScale=new Vector3(0f, 0f, 0f);
		// HD_Z and HD_X keep their default 0 because nothing in this class assigns them; left
		// parts start at x -0.0025 and right parts at +0.0025, and Update slides both sides to 0.
		DL.transform.localPosition=new Vector3(-0.0025f,DL.transform.localPosition.y,HD_Z);
		DR.transform.localPosition=new Vector3(0.0025f,DR.transform.localPosition.y,HD_Z);
		UL.transform.localPosition=new Vector3(-0.0025f,UL.transform.localPosition.y,HD_X);
		UR.transform.localPosition=new Vector3(0.0025f,UR.transform.localPosition.y,HD_X);
		
		// The height follows Fire_Animation_Transform0's local y, scaled by 0.4099 and size; x and
		// z are kept.
		this_transform.transform.localPosition=new Vector3(this_transform.transform.localPosition.x,
		                                HD3_Tank.Fire_Animation_Transform0.transform.localPosition.y*0.4099f*size,
                                        this_transform.transform.localPosition.z);
		// HD3_UP takes Fire_Animation_Transform's local position, with y scaled the same way,
		// before it is moved under tank_PT.
		HD3_UP.transform.localPosition=new Vector3(HD3_Tank.Fire_Animation_Transform.transform.localPosition.x,
		                                HD3_Tank.Fire_Animation_Transform.transform.localPosition.y*0.4099f*size,
                                        HD3_Tank.Fire_Animation_Transform.transform.localPosition.z);
		
		// Setting parent keeps the world position, so the offset below (+0.1*size_y up, -0.1 in z)
		// applies in tank_PT's local space.
		HD3_UP.transform.parent =HD3_Tank.tank_PT.transform;
		// Only yaw is copied from tank_PT; pitch and roll are zeroed in world space.
		HD3_UP.transform.eulerAngles=new Vector3(0f, HD3_Tank.tank_PT.transform.eulerAngles.y, 0f);
		HD3_UP.transform.localPosition=new Vector3(HD3_UP.transform.localPosition.x,
		                                HD3_UP.transform.localPosition.y+0.1f*size_y,
                                        HD3_UP.transform.localPosition.z-0.1f);
	}
	
	
	void Update () 
	{
	    if (Tank_HD3_0)
		{
		    HD3_time1+=Time.deltaTime;
			// Phase one, after 0.1 s: this object's yaw follows the tank every frame, and DL and
			// DR are shown and slid inward.
			if(HD3_time1>0.1f){
			    hd3_speed1+=0.06f*Time.deltaTime;
	            this_transform.eulerAngles=new Vector3(0f,HD3_Tank.transform.eulerAngles.y,0f);
	            DL.transform.localScale=new Vector3(1f, 1f, 1f);
	            DR.transform.localScale=new Vector3(1f, 1f, 1f);
				// Min and Max clamp at 0, so the parts stop exactly on zero, which the equality
				// checks below rely on. At speed 0.006 and 60 fps a frame moves 0.0001, so 0.0025
				// takes about 25 frames before acceleration.
				DL.transform.localPosition=new Vector3(Mathf.Min(0,DL.transform.localPosition.x+hd3_speed1*Time.deltaTime),
				                                       DL.transform.localPosition.y,
													   DL.transform.localPosition.z);
				DR.transform.localPosition=new Vector3(Mathf.Max(0,DR.transform.localPosition.x-hd3_speed1*Time.deltaTime),
				                                       DR.transform.localPosition.y,
													   DR.transform.localPosition.z);
			}
				
			// Phase two, after 0.4 s, does the same for UL and UR with its own speed.
			if(HD3_time1>0.4f){
	            hd3_speed2+=0.06f*Time.deltaTime;
	            UL.transform.localScale=new Vector3(1f, 1f, 1f);
	            UR.transform.localScale=new Vector3(1f, 1f, 1f);
				UL.transform.localPosition=new Vector3(Mathf.Min(0,UL.transform.localPosition.x+hd3_speed2*Time.deltaTime),
				                                       UL.transform.localPosition.y,
													   UL.transform.localPosition.z);
				UR.transform.localPosition=new Vector3(Mathf.Max(0,UR.transform.localPosition.x-hd3_speed2*Time.deltaTime),
				                                       UR.transform.localPosition.y,
													   UR.transform.localPosition.z);
			}
			
			// From HD3_time on, this object sinks 2.5 and HD3_UP 1 local unit per second.
			if(HD3_time1>=HD3_time)
			{
			    this_transform.localPosition=new Vector3(this_transform.localPosition.x,
				                                         this_transform.localPosition.y-2.5f*Time.deltaTime,
						                                 this_transform.localPosition.z);
			    HD3_UP.transform.localPosition=new Vector3(HD3_UP.transform.localPosition.x,
				                                           HD3_UP.transform.localPosition.y-1f*Time.deltaTime,
						                                   HD3_UP.transform.localPosition.z);
				// HD3_UP now sits under tank_PT, so destroying this object does not remove it, and
				// it must be destroyed on its own.
				if(HD3_time1>=HD3_time+3f){
			        Destroy (gameObject);
			        Destroy (HD3_UP.gameObject);
			    }
			}
			
			// Exact comparison works because the clamps produce 0 itself. Parts not yet started
			// stay at ±0.0025, so their particles stay off, and once a part arrives its particles
			// stay active.
			if(DL.transform.localPosition.x==0){
			    PS1.gameObject.SetActive(true);
			}
			if(DR.transform.localPosition.x==0){
			    PS2.gameObject.SetActive(true);
			}
			if(UL.transform.localPosition.x==0){
			    PS3.gameObject.SetActive(true);
			}
			if(UR.transform.localPosition.x==0){
			    PS4.gameObject.SetActive(true);
			}
		}
	}
}
