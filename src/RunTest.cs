/*
 * Sends the NavMeshAgent once, in Start, to the target's position at that moment. Later moves of
 * the target are not followed, and with no target no destination is set.
 */
using UnityEngine;

public class RunTest : MonoBehaviour {

	public Transform TargetObject;
	
	//-------------------------------//
	void Start () {
		if(TargetObject!=null){
			GetComponent<NavMeshAgent>().destination=TargetObject.position;
		}
	}
	
	//-------------------------------//
	void Update () {
	
	}
}
