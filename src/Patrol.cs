/*
 * Moves the object along a looping route of up to ten waypoints. Each frame it copies the
 * positions of the assigned Transforms into Patrol_MB_Pos. Patrol_ZT holds the index of the last
 * waypoint reached. The object steps toward the waypoint after it, moves the index on when it
 * arrives, and goes back to index 0 once it reaches slot 0. Restart moves the object to slot 0 at
 * once.
 */
using UnityEngine;

public class Patrol : MonoBehaviour {
	public Vector3[] Patrol_MB_Pos=new Vector3[10];
	public Transform[] Patrol_Transform=new Transform[10];
	public bool Patrol_0;
	public float Patrol_speed;
	public int Patrol_ZT;

	void Start () {
		Patrol_ZT=0;
		// Slots with no Transform keep their Inspector value, so fixed points can sit alongside
		// moving ones.
		for(int i=0;i<10;i++){
			if(Patrol_Transform[i]!=null){
				Patrol_MB_Pos[i]=new Vector3(Patrol_Transform[i].position.x,Patrol_Transform[i].position.y,Patrol_Transform[i].position.z);
			}
		}
	}
	
	public void Restart(){
		transform.position=Patrol_MB_Pos[0];
		Patrol_ZT=0;
	}
	
	void Update () {
		for(int i=0;i<10;i++){
			if(Patrol_Transform[i]!=null){
				Patrol_MB_Pos[i]=new Vector3(Patrol_Transform[i].position.x,Patrol_Transform[i].position.y,Patrol_Transform[i].position.z);
			}
		}
		// A next slot equal to (0,0,0), or none past the last, ends the route; the object then heads back to slot 0.
		if(Patrol_ZT+1<Patrol_MB_Pos.Length&&Patrol_MB_Pos[Patrol_ZT+1]!=new Vector3(0f,0f,0f)){
			// Each axis moves on its own by up to Patrol_speed*deltaTime, so diagonal legs go
			// faster than Patrol_speed per second.
			transform.position=new Vector3(Mathf.MoveTowards(transform.position.x,Patrol_MB_Pos[Patrol_ZT+1].x,Patrol_speed*Time.deltaTime),
				                               Mathf.MoveTowards(transform.position.y,Patrol_MB_Pos[Patrol_ZT+1].y,Patrol_speed*Time.deltaTime),
				                               Mathf.MoveTowards(transform.position.z,Patrol_MB_Pos[Patrol_ZT+1].z,Patrol_speed*Time.deltaTime));
		}else{
			transform.position=new Vector3(Mathf.MoveTowards(transform.position.x,Patrol_MB_Pos[0].x,Patrol_speed*Time.deltaTime),
				                               Mathf.MoveTowards(transform.position.y,Patrol_MB_Pos[0].y,Patrol_speed*Time.deltaTime),
				                               Mathf.MoveTowards(transform.position.z,Patrol_MB_Pos[0].z,Patrol_speed*Time.deltaTime));
		}
		if(Patrol_ZT+1<Patrol_MB_Pos.Length&&transform.position==new Vector3(Patrol_MB_Pos[Patrol_ZT+1].x,Patrol_MB_Pos[Patrol_ZT+1].y,Patrol_MB_Pos[Patrol_ZT+1].z)){
			Patrol_ZT=Patrol_ZT+1;
		}
		// This runs after the advance check, so reaching slot 0 at the end of the route starts the
		// cycle again.
		if(transform.position==new Vector3(Patrol_MB_Pos[0].x,Patrol_MB_Pos[0].y,Patrol_MB_Pos[0].z)){
			Patrol_ZT=0;
		}
	}
}
