/*
 * Acts as a trigger zone that pulls overlapping objects toward its centre in the horizontal plane
 * while they stay inside. Tanks, chests, cans and trees move at 0.8 units per second, buildings at
 * 0.4 and bullets at 4. The y position is left unchanged.
 */
using UnityEngine;

public class HeiDong : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void  OnTriggerStay ( Collider other) {
		if (other.GetComponent<Tank>() || other.GetComponent<Chest>() || other.GetComponent<Can>()|| other.GetComponent<L_Tree>()){
			// MoveTowards never overshoots, so an object that reaches the centre stays there.
			other.transform.position = new Vector3 (Mathf.MoveTowards (other.transform.position.x , transform.position.x , 0.8f * Time.deltaTime ) , other.transform.position.y , Mathf.MoveTowards (other.transform.position.z , transform.position.z , 0.8f * Time.deltaTime ));
		}
		// These are separate ifs, so an object carrying components from more than one group is
		// pulled once per matching group in the same frame.
		if (other.GetComponent<Build>()){
			other.transform.position = new Vector3 (Mathf.MoveTowards (other.transform.position.x , transform.position.x , 0.4f * Time.deltaTime ) , other.transform.position.y , Mathf.MoveTowards (other.transform.position.z , transform.position.z , 0.4f * Time.deltaTime ));
		}
		if (other.GetComponent<Bullet>()){
			other.transform.position = new Vector3 (Mathf.MoveTowards (other.transform.position.x , transform.position.x , 4f * Time.deltaTime ) , other.transform.position.y , Mathf.MoveTowards (other.transform.position.z , transform.position.z , 4f * Time.deltaTime ));
		}
	}
}
