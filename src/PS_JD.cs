/*
 * Sets the particle system's start rotation from the object's yaw relative to world forward,
 * turned by 90 degrees and converted to radians.
 */
using UnityEngine;

public class PS_JD : MonoBehaviour {
	
	public float yy;
	private float tank_foot;
	
	//-----------------------------------//
	void Start () {
		tank_foot=Vector3.Angle(transform.forward,Vector3.forward);	//弹壳与坦克自身的向量夹角
		// Vector3.Angle gives only 0 to 180, so the sign of the quaternion's y*w picks the side.
		// Facing world -x gives 360-90=270, and minus 90 leaves 180 degrees, about 3.14 radians.
		if(transform.rotation.y*transform.rotation.w>0){
		}	
		else{
			tank_foot=360-tank_foot;	
		}
		tank_foot-=90f;
		// 57.29578 is degrees per radian.
		yy=tank_foot/57.29578f;	//转化为粒子的弧度模式
		transform.GetComponent<ParticleSystem>().startRotation=yy;	//设置弹壳初始弹出时的向量
	}
	
	//-----------------------------------//
	void Update () {
		
	}
}
