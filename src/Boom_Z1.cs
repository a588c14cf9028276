/*
 * A fragment flies out on a random heading along a falling arc, is parked far away after 5 s, and
 * is destroyed 5 s later.
 */
using UnityEngine;
using System.Collections;

public class Boom_Z1 : MonoBehaviour {

	public Transform Boom_Z1_Parent;
	public float Power_x=1f;
	public float Power_y;
	private Transform this_transform;
	
	//------------------------------------//
	void Start () {
		this_transform=transform;
		if(Boom_Z1_Parent){
			this_transform.parent=Boom_Z1_Parent;	//燃烧的火焰为蒸汽的子物体		
		}
		this_transform.eulerAngles=new Vector3(0,Random.Range(0,360),0);//爆炸随机随机朝向
		// The integer overloads of Random.Range exclude the maximum, so horizontal speed is 5 to
		// 14 and vertical speed 20 to 29.
		Power_x=Random.Range(5,15);//爆炸水平随机时间
		Power_y=Random.Range(20,30);//爆炸垂直随机时间
		StartCoroutine(CS(5.0f,1));
	}
	
	//------------------------------------//
	IEnumerator CS(float TIME1,int x){
		yield return new WaitForSeconds(TIME1);
		if(x==1){
		// The fragment is parked at (10000,0,0) for another 5 s, and the second pass with x=2
		// destroys it.
		this_transform.position=new Vector3(10000,0,0);
		StartCoroutine(CS(5.0f,2));
		}
		if(x==2){
			Destroy(gameObject);	//删除爆炸
		}
	}
	
	//------------------------------------//
	void Update () {
		// Vertical speed falls 45 per second, so a start of 27 peaks after 0.6 s. Both moves are
		// in local space, so the random yaw sets the horizontal heading.
		Power_y-=45*Time.deltaTime;
		this_transform.Translate(new Vector3(Power_x*Time.deltaTime,0,0));
		this_transform.Translate(new Vector3(0,Power_y*Time.deltaTime,0));
	}
}
