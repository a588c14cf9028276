/*
 * Each frame picks the shot prefab from ps110_0 by Fire_kind and creeps 0.02 units along local z.
 * It fires a copy at the ps110_1 muzzle every time0 seconds and turns ps110_PT 0.16 degrees about
 * y.
 */
using UnityEngine;

public class PS110 : MonoBehaviour {
	
	public Transform ps110;//子弹的Prefabs
	public Transform ps110_1;//子弹的枪口位置（父物体是自身的情况下）
	public Transform ps110_PT;//子弹的父物体（当前Prefabs?）
	float time1=0f;//子弹射击的时间
	
	public Transform[] ps110_0=new Transform[10];//子弹的初始类型数
	public float time0=1.5f;//子弹射击的时间
	public int Fire_kind=1;//子弹的类型

	//--------------------------------------------------//
	void Start () {
		
	}
	
	//--------------------------------------------------//
	void Update () {
		// Fire_kind must index inside ps110_0; the default of 1 selects the second slot.
		ps110=ps110_0[Fire_kind];//子棋类型控制
		transform.Translate(new Vector3(0,0,0.02f));//给当前子弹赋一个初速度
		time1-=Time.deltaTime;//时间的累积
		// time1 starts at 0, so the first shot leaves on the first frame, then one follows every
		// 1.5 s by default.
		if(time1<=0){//如果时间达到了预设的时间
			Instantiate(ps110,ps110_1.transform.position,ps110_1.transform.rotation);//定义新的一颗子弹
			time1=time0;
		}
		ps110_PT.transform.Rotate(new Vector3(0,0.16f,0));//设置转轮的持续转动
	}
}
