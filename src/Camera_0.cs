/*
 * Moves the camera toward one of two targets each frame with an easing step, after first adding a
 * decaying sideways shake. It also answers whether a transform lies near enough to count as in
 * view. The target is camera_tank1 when x is even and camera_SJ00 when x is odd, each offset by
 * Main's camera x and y values.
 */
using UnityEngine;

public class Camera_0 : MonoBehaviour {
	
	
	public static Camera_0   Instance;
	public  Transform camera_tank1;
	public static Camera_0  Instance1;
	public Transform camera_SJ00;
	
	
	public Transform InCamera_Transform;
	public  bool InCamera_0=true;

	
	int camera_x=1;
	public  float camera_speed=0.1f;
	private  Color hp_color_0;
	
	Vector3  camera_position_0;
	Quaternion  camera_rotation_0;
	
	private  Player1  m_player1;
	
	public int x;
	 public int y;
	
	public float a;
	public float b;
	public float c;
	public float d;
	int dd;
	
	public float TPX;
	public float TPY;
	public float TPZ;
	
	public float CX;
	public float CY;
	public float CZ;
	
	public float SJ00X;
	public float SJ00Y;
	public float SJ00Z;
	
	
	
	Transform this_transform;
	 Vector3 pos1;
	 Vector3 pos2;
	float dist;
	
	public float speed1;//摄像机移动速度
	
	public float zd=0.2f;//震动范围
	
	public float zdx;
	void  Awake()
	{
	   Instance=this;
	
	}
	
	
	
	// Use this for initialization
	void Start () {
	
	 this_transform=transform;
	 
	  camera_position_0=this_transform.position;
	  camera_rotation_0=this_transform.rotation;
	}
	
	
	/// <summary>
	/// With the check turned off, every transform counts as in view. Otherwise only the horizontal
	/// x/z distance from InCamera_Transform is used, and anything up to 8 units away counts as in
	/// view.
	/// </summary>
	public bool InCamera(Transform b)
	{
	 
	  if(InCamera_0==false)
	  {
	    return true;
	  } 
	  else
	  {
	      pos1=InCamera_Transform.transform.position;
	      pos2=b.transform.position;
	  
	  
	 
	     dist=Vector2.Distance(new Vector2(pos1.x,pos1.z), new Vector2 (pos2.x, pos2.z));
	  
	     if(dist>8)
	     return false;
	     return true;
         }
	  
	}


	
	
	// Update is called once per frame
	void Update () 
	{
	    Camera_ZD1();
	
		TPX=this_transform.position.x;
		TPZ=this_transform.position.z;
		// Without camera_tank1, the previous CX, CY and CZ are kept.
		if(camera_tank1)
		{
	
		     CX=camera_tank1.position.x+Main.Instance.Main_Camera_x;
		     CY=camera_tank1.position.y+Main.Instance.Main_Camera_y;
		     CZ=camera_tank1.position.z;
		}
		
		if(Challenge.Instance.Challenge_MinMission==10001)
		{
		  if(CreateEnemyController2._instance.progress==0)
		  {
		      SJ00X=camera_SJ00.position.x+Main.Instance.Main_Camera_x;
		      // On mission 10001, while progress is still 0, the second target sits 1.3 units
		      // lower.
		      SJ00Y=camera_SJ00.position.y+Main.Instance.Main_Camera_y-1.3f;
		      SJ00Z=camera_SJ00.position.z;
		  
		  }
		  else
		  {
		       SJ00X=camera_SJ00.position.x+Main.Instance.Main_Camera_x;
		       SJ00Y=camera_SJ00.position.y+Main.Instance.Main_Camera_y;
		       SJ00Z=camera_SJ00.position.z;
		
		  }
		
		}
		else
		{
	      SJ00X=camera_SJ00.position.x+Main.Instance.Main_Camera_x;
		  SJ00Y=camera_SJ00.position.y+Main.Instance.Main_Camera_y;
		  SJ00Z=camera_SJ00.position.z;
		
		}

	
	
		dd=1000;
		
		// This is reset every frame, so a value set elsewhere does not last.
		speed1=2f;//摄像机移动速度
		if(x%2==0)//玩家
		{
		  // The step limit is proportional to the remaining gap, which gives an eased approach:
		  // with a gap of 4 and deltaTime 0.02 the camera moves 0.16, then 0.1536 from the new gap
		  // of 3.84.
		  transform.position= new Vector3(Mathf.MoveTowards(this_transform.position.x, CX, speed1*Time.deltaTime *Mathf.Abs(this_transform.position.x-CX)),
		                                Mathf.MoveTowards(this_transform.position.y, CY, speed1*Time.deltaTime *Mathf.Abs(this_transform.position.y-CY)),
		                                Mathf.MoveTowards(this_transform.position.z, CZ, speed1*Time.deltaTime *Mathf.Abs(this_transform.position.z-CZ)));
		
		}
		
		else if(x%2==1)
		{
		 
		  transform.position= new Vector3(Mathf.MoveTowards(this_transform.position.x, SJ00X, speed1*Time.deltaTime*Mathf.Abs(this_transform.position.x-SJ00X)),
		                                   Mathf.MoveTowards(this_transform.position.y, SJ00Y, speed1*Time.deltaTime*Mathf.Abs(this_transform.position.y-SJ00Y)),
		                                    Mathf.MoveTowards(this_transform.position.z, SJ00Z, speed1*Time.deltaTime*Mathf.Abs(this_transform.position.z-SJ00Z)));
		  
		}
	
	}
	
	//加震动
	
	 public   void  Camera_ZD(float y)
	{
	   // Each call adds y to the shake strength, capped at 0.6.
	   zd=Mathf.Min(zd+y,0.6f);
	  
	}



	
	public   void  Camera_ZD1()
	{
	    zdx+=25f*Time.deltaTime;

	  if(zd>0)
	  {
	    // zdx grows by 25 per second, so its integer part flips parity about every 0.04 seconds
	    // and the offset swings diagonally back and forth. The strength falls by 0.85 per second,
	    // so a strength of 0.6 dies out in about 0.7 seconds.
	    if((int)zdx%2==0)
	    {
	    this_transform.position=new Vector3(this_transform.position.x-zd*Time.deltaTime*5f,this_transform.position.y,this_transform.position.z+zd*Time.deltaTime*5f);
	    }
	    if((int)zdx%2==1)
	    {
	    this_transform.position=new Vector3(this_transform.position.x+zd*Time.deltaTime*5f,this_transform.position.y,this_transform.position.z-zd*Time.deltaTime*5f);
	    }
	    zd=zd-0.85f*Time.deltaTime;
        }
        else
        {
        zd=0;
        }
		
	}
	
	
	
	void OnGUI()
	{
	}
	
}
