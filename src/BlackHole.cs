/*
 * Pulls any object with a Build or Tank component toward this object across the XZ plane while it
 * is inside the trigger, and takes one point of life from it on each call made while it is within
 * power_dist. OnTriggerEnter and OnTriggerStay both send the collider to OnTrigger_Used, so the
 * pull continues every physics step the object stays inside.
 */
using UnityEngine;

public class BlackHole : MonoBehaviour
{
	public float blackhole_speed;
	public float power_dist;
	public int power_to_tank;
	public int power_to_build;
	float dist;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter (Collider other)//_当触发collider(other)接触到trigger
	{
		OnTrigger_Used(other);//_建筑与坦克被吸入
	}
	void OnTriggerStay(Collider other)//_当触发collider(other)停留在trigger
	{
		OnTrigger_Used(other);//_建筑与坦克被吸入
	}
	void OnTrigger_Used (Collider other)//_建筑与坦克被吸入
	{
		if(other.GetComponent<Build>())//_建筑与坦克被吸入
		{
			// Distance is measured on the XZ plane only, so height differences neither slow the
			// pull nor keep an object out of power_dist.
			dist = Vector2.Distance(new Vector2(other.transform.position.x,other.transform.position.z),new Vector2(transform.position.x,transform.position.z));
			// The step grows with distance, so far objects are pulled faster. For example, dist
			// 10, blackhole_speed 0.5 and a 0.02 step move each axis 0.1. MoveTowards never
			// overshoots the centre, and Y is kept.
			other.transform.position = new Vector3(Mathf.MoveTowards(other.transform.position.x,transform.position.x,dist*blackhole_speed*Time.deltaTime),other.transform.position.y,
				Mathf.MoveTowards(other.transform.position.z,transform.position.z,dist*blackhole_speed*Time.deltaTime));
			
			if(dist <= power_dist)
			{
				other.GetComponent<Build>().BuildLife--;
			}
		}
		if(other.GetComponent<Tank>())//_建筑与坦克被吸入
		{
			dist = Vector2.Distance(new Vector2(other.transform.position.x,other.transform.position.z),new Vector2(transform.position.x,transform.position.z));
			other.transform.position = new Vector3(Mathf.MoveTowards(other.transform.position.x,transform.position.x,dist*blackhole_speed*Time.deltaTime),other.transform.position.y,
				Mathf.MoveTowards(other.transform.position.z,transform.position.z,dist*blackhole_speed*Time.deltaTime));
			
			if(dist <= power_dist)
			{
				other.GetComponent<Tank>().tank_life--;
			}
		}
	}
}
