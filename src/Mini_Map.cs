/*
 * Owns the minimap and the marker icons under it. ADD_Mini_Map1 spawns a Mini_Map_1 marker for a
 * target, and the cleanup methods destroy markers by their current texture name. The minimap
 * removes itself while Challenge_MinMission is 0, and in sub-mission 10001 it clears dead markers
 * every two seconds.
 */
using UnityEngine;

public class Mini_Map : MonoBehaviour {

	public static  Mini_Map Instance = null;

	public int Mini_Map_kind;

	public Transform  Mini_map_0;
	public Mini_Map_1 Mini_map_1;

	Transform this_transform;

	void Awake(){
		Instance = this;
	}

	// Use this for initialization
	void Start () {
		if (Challenge.Instance.Challenge_MinMission == 10001) {
			InvokeRepeating ("removeDead", 1,2);
		}
		this_transform = transform;
	}

	// Update is called once per frame
	void Update () {
		if (Challenge.Instance.Challenge_MinMission == 0) {
			Destroy (this.gameObject);
		}
	}
	
	public void ADD_Mini_Map1(Transform m1,int m2){
		// The fields are set on the prefab before Instantiate so the clone starts with them; the
		// clone's own Start then reparents it and overwrites this spawn position.
		Mini_map_1.Mini_Map_1_Father = this_transform;
		Mini_map_1.Mini_Map_1_MB1 = m1;
		Mini_map_1.Mini_Map_1_kind = m2;

		GameObject.Instantiate(Mini_map_1, 
		                       new Vector3(Mini_map_1.transform.position.x,
		                               Mini_map_1.transform.position.y,
		                               Mini_map_1.transform.position.z + 10),
		                       						   Mini_map_1.transform.rotation);		
	}

	/// <summary>
	/// Moving a target to x 10000 makes its marker destroy both itself and the target on its next
	/// Update.
	/// </summary>
	public Vector3 Remove_Pos(Transform a){
		Vector3 pos;
		pos = new Vector3 (10000, a.transform.position.y, a.transform.position.z);
		return pos;
	}
	void removeDead(){
		// Destroy is deferred to the end of the frame, so childCount and the indices stay stable
		// during this loop.
		for (int i = 0; i < this_transform.childCount; i++) {
			if((this_transform.GetChild(i)).name == "Mini_Map_1(Clone)"){
				if(((this_transform.GetChild(i)).GetComponent<GUITexture>().texture).name == "dead2(1)"){
					Destroy(((this_transform.GetChild(i)).gameObject), 3);
				}
			}
		}
	}
	public void removeRemain(){
		for (int i = 0; i < this_transform.childCount; i++) {
			if((this_transform.GetChild(i)).name == "Mini_Map_1(Clone)"){
				if(((this_transform.GetChild(i)).GetComponent<GUITexture>().texture).name == "bmp22"){
					Destroy(((this_transform.GetChild(i)).gameObject));
				}
			}
		}
	} 
	public void removeRemain2(){
		for (int i = 0; i < this_transform.childCount; i++) {
			if((this_transform.GetChild(i)).name == "Mini_Map_1(Clone)"){
				if(((this_transform.GetChild(i)).GetComponent<GUITexture>().texture).name == "Box2"){
					Destroy(((this_transform.GetChild(i)).gameObject));
				}
			}
		}
	}
}
