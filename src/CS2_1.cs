/*
 * Logs c of every CS2 in CS2_0's array whose a equals 13, so CS2_0.Start must have built the array
 * first; with that data it logs 15.
 */
using UnityEngine;

public class CS2_1 : MonoBehaviour {
	
	public static CS2_1 Instance;
	
	//--------------------------------//
	void Awake () {
		Instance=this;
	}
	
	//--------------------------------//
	void Start () {
	
	}
	public void CS2_1_0(){
		foreach(CS2 v in CS2_0.Instance.cs2){
			if(v.Get_a()==13){
				Debug.Log(v.Get_c());
			}
		}
	}
}
