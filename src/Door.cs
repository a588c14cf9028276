/*
 * Slides two door panels along local z, toggling open and closed on a random timer, forcing Door_A
 * shut while AI's BOSS_ON is set, and opening whenever an Enemy1 or Player_1 collider is inside
 * its trigger.
 */
using UnityEngine;
using System.Collections;

public class Door : MonoBehaviour {
	public Transform door_1;
	public Transform door_2;
	public bool Door_Close;
	float door_time;
	public int Door_Num;
	public float Door_speed;
	int i;
	// Use this for initialization
	void Start () {
		Door_speed=1.0f;
		StartCoroutine(PP1());
	}

	IEnumerator PP1()
	{
		// Integer Random.Range excludes the upper bound, so the wait is 5 to 19 seconds.
		int time1=Random.Range(5,20);
		yield return new WaitForSeconds(time1);
		if(i%2==0)
		{
			Door_Close=false;
			}
		if(i%2==1)
		{
			Door_Close=true;
			}
		i++;
		StartCoroutine(PP1());

	}
	
	// Update is called once per frame
	void Update () {
		if(AI.Instance.BOSS_ON)
		{
			if(name=="Door_A")
			{
				Door_Close=true;
				}
			}
		if(Door_Close)
		{
			// Closing moves door_1 up to -0.32 and door_2 down to 0.32; at Door_speed 1 the 0.68
			// travel from fully open takes 0.68 seconds.
			door_1.localPosition=new Vector3(door_1.localPosition.x,door_1.localPosition.y,Mathf.Min(door_1.localPosition.z+Door_speed*Time.deltaTime,-0.32f));
			door_2.localPosition=new Vector3(door_1.localPosition.x,door_1.localPosition.y,Mathf.Max(door_2.localPosition.z-Door_speed*Time.deltaTime,0.32f));
			}
		else
		{
			door_1.localPosition=new Vector3(door_1.localPosition.x,door_1.localPosition.y,Mathf.Max(door_1.localPosition.z-Door_speed*Time.deltaTime,-1.0f));
			door_2.localPosition=new Vector3(door_1.localPosition.x,door_1.localPosition.y,Mathf.Min(door_2.localPosition.z+Door_speed*Time.deltaTime,1.0f));
			}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag.CompareTo("Enemy1")==0||other.tag.CompareTo("Player_1")==0)
		{
		Door_Close=false;
			}
	}
	void OnTriggerStay(Collider other)
	{
		if(other.tag.CompareTo("Enemy1")==0||other.tag.CompareTo("Player_1")==0)
		{
		Door_Close=false;
			}
	}
}
