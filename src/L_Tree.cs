/*
 * Topples a tree or prop when TriggerEnter is called. It takes the angle from the tree to the
 * other object on the XZ plane and sets the fall direction. Update then speeds up the tilt about X
 * until it reaches 90°, sinks the object at 0.5 units/s, and destroys it after 2 s lying flat.
 * Names containing "DaoJu13_01" only spawn TX_Build_Des and are destroyed. Names containing
 * "DaoJu13_02" fall at ±90° and copy the other object's rotation. All other objects play their
 * audio when they fall.
 */
using UnityEngine;

/* 
 * 树木脚本
 */
public class L_Tree : MonoBehaviour {
	
	public bool L_Tree_Collider;  //碰撞
	public Transform L_Tree0;     //图片ES(代替树Position)
	public float L_Tree_Down_JD;  //树哎下角度
	public float speedx;
	public float speedz;
	public TreeState state;   
	
	private Transform this_transform;
	private float time1 = 0;

	public Transform other_transform;

	// Use this for initialization
	
	void Start () {
		this_transform = transform;
		if(Challenge.Instance.Challenge_MinMission<10002){
			this_transform.GetChild(0).transform.eulerAngles = new Vector3(0,Random.Range(0,360),0);   //将树木旋转
		}
		else{   
			this_transform.GetChild(0).transform.eulerAngles = new Vector3(0,Random.Range(0,360),0);   //将树木旋转
		}
		speedx=10;
		this_transform.localScale = new Vector3(this_transform.localScale.x*1,this_transform.localScale.y*Random.Range(0.95f,1.05f),this_transform.localScale.z*1);  //改变树的大小
	}
	
	// Update is called once per frame
	void Update () {
		//树倒下
		if(L_Tree_Collider){   
			// The tilt speed starts at 10°/s and gains 98°/s every second, so the fall gets
			// faster.
			speedx += 98 * Time.deltaTime;
			//树倒角度
			float tiltx = Mathf.Min(90,this_transform.eulerAngles.x + speedx*Time.deltaTime);
			this_transform.eulerAngles = new Vector3(tiltx, this_transform.eulerAngles.y, this_transform.eulerAngles.z);	
			if(tiltx == 90){
				this_transform.position = new Vector3(this_transform.position.x,this_transform.position.y - 0.5f*Time.deltaTime,this_transform.position.z);  //树倒下后‘洗’入地层
				time1 += Time.deltaTime;
				if(time1>=2 && this.gameObject!=null){
					state=TreeState.Destroy;
					Destroy(this.gameObject);
				}
			}

		}

	}
	
	//导致树倒下
	public void Tree_Down(float x){
		L_Tree_Collider = true;
		this_transform.eulerAngles=new Vector3(0,x,0);
		L_Tree0.transform.eulerAngles=new Vector3(0,0,0);
		state=TreeState.Nothing;
	}
	public void TriggerEnter(Transform other){

		if(this.name.Contains("DaoJu13_01")){ // 油桶
			Instantiate(TX_Manage.Instance.TX_Build_Des,transform.position,Quaternion.identity);
			Destroy(this.gameObject);
		}

		// Only the first hit starts a fall. Later calls during the fall are ignored.
		if(!L_Tree_Collider){   //碰撞
			float a = other.transform.position.x - this_transform.position.x;
			float b = other.transform.position.z - this_transform.position.z;
			// Asin returns -90° to 90°, and the branches below turn it into a full-circle angle.
			// Example: a=-1, b=0 gives c=0, then 180, so L_Tree_Down_JD is 90.
			float c = Mathf.Asin(b / Mathf.Sqrt(b * b + a * a));
			c = c / Mathf.PI * 180;
			if(a >= 0 && b > 0)
			{
				c = 360 - c;
			}
			else if(a > 0 && b <= 0)
			{
				c = -c;
			}
			else if(a < 0 && b >= 0)
			{
				c = 180 + c;
			}
			else if(a <= 0 && b <0)
			{
				c = 180 + c;
			}
			other_transform = other.transform;
			L_Tree_Down_JD = c - 90;
			state = TreeState.Down;
			if(name.Contains("DaoJu13_02")){
				if(other.transform.position.x > this.transform.position.x){
					Tree_Down(-90);
					transform.rotation = other.transform.rotation;
				}else{
					Tree_Down(90);
					transform.rotation = other.transform.rotation;
				}
			}else{
				GetComponent<AudioSource>().Play();
				Tree_Down(L_Tree_Down_JD);
			}
		}
	}
}
