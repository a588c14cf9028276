/*
 * Rises along local y 0.6 units per frame. After 0.7 s it either spawns ps and is destroyed, or,
 * with Booms set, spawns ps every 0.15 s while counting Booms_num down, then spawns ps1 and is
 * destroyed. Touching a trigger tagged Build ends it early with one ps.
 */
using UnityEngine;
using System.Collections;

public class PS_Bullet2 : MonoBehaviour {
	
	public Transform ps;//开始产生的产品
	public Transform ps1;//爆炸后产生的产品
	public bool Booms;//导弹的爆炸
	public int Booms_num;//导弹爆炸的产品的数量
	private Transform this_transform;
	//-------------------------------//
	void Start () {
		this_transform=transform;
		StartCoroutine(DD1(0.7f));
	}
	//-------------------------------//
	IEnumerator DD1(float TIME1){
		yield return new WaitForSeconds(TIME1);
		if(Booms==false){
			Instantiate(ps,this_transform.position,this_transform.rotation);
			Destroy(gameObject);
		}
		else{
			booms();
		}
	}
	//-------------------------------//
	void booms(){
		// booms and DD2 form a chain in which each DD2 starts the next through booms, so only one
		// timer is pending at a time.
		StartCoroutine(DD2(0.15f));
	}
	//-------------------------------//
	IEnumerator DD2(float TIME1){
		yield return new WaitForSeconds(TIME1);
		// From Booms_num=0 this spawns ps ten times (0 down to -9). The eleventh tick, 2.35 s
		// after Start, spawns ps1.
		if(Booms_num>-10){
			Instantiate(ps,this_transform.position,this_transform.rotation);
			Booms_num--;
			booms();
		}
		else{
			Instantiate(ps1,this_transform.position,this_transform.rotation);
			Destroy(gameObject);
		}
	}
			
	//-------------------------------//
	void Update () {
		this_transform.Translate(new Vector3(0,0.6f,0));
	}
	
	void OnTriggerEnter(Collider other){
		if(other.tag.CompareTo("Build")==0){
			Instantiate(ps,this_transform.position,this_transform.rotation);
			Destroy(gameObject);
		}
	}
}
