/*
 * Exposes itself as a static Instance in Awake, fills cs2 with five CS2 records in Start, then
 * asks CS2_1 to search them.
 */
using UnityEngine;

public class CS2_0 : MonoBehaviour {
	
	public static CS2_0 Instance;
	
	public CS2[] cs2;
	int i=0;
	//--------------------------------//
	void Awake () {
		Instance=this;
	}
	
	//--------------------------------//
	void Start () {
		cs2=new CS2[5];
		for(i=0;i<5;i++){
			// Entry i gets a=1+3i, b=2+3i, c=3+3i, so i=4 gives (13,14,15), the only entry with
			// a=13.
			cs2[i]=new CS2(1+3*i,2+3*i,3+3*i);
			Debug.Log("i");
		}
		Debug.Log("=========================================");
		// Runs after the array is filled; CS2_1.Instance is set in that object's Awake, which
		// precedes this Start.
		CS2_1.Instance.CS2_1_0();
	}
	
	//--------------------------------//
	void CS(){
	foreach(CS2 k in cs2){
			if(k.Get_a()==13){
				Debug.Log(k.Get_c());
			}
		}
	}
	
	//--------------------------------//
	void Update () {
		
	}
}
