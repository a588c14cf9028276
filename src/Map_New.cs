/*
 * Places the level layout for the current challenge. Awake publishes this component as the static
 * Instance, and Start sets default positions and, when Set_Map_0 is ticked, runs Map_Set(0).
 * Map_Set reads Challenge.Instance.Challenge_Mission and derives a build position from a
 * per-mission offset. It then loads a layout prefab from Resources chosen by the sub-mission
 * number, instantiates it, and moves both the clone and the matching Map_New_Place entry to
 * Place_pos. Challenge.Instance must exist before Map_Set runs, and every branch except
 * sub-mission 10001 hands the clone's Map_RW back to Challenge.
 */
using UnityEngine;

public class Map_New : MonoBehaviour {

	public bool Set_Map_0;
	
	public static  Map_New Instance = null;

	/// <summary>
	/// Indexed by Challenge_Mission, so that value must be 0 to 9 and the slot must be filled in
	/// the inspector before Map_Set runs.
	/// </summary>
	public Transform[] Map_New_Place = new Transform[10]; 
	public Transform[] Map_New_Builds = new Transform[10]; 

	
	public Vector3 Place_pos;
	public Vector3 Builds_pos;
	
	public Quaternion Place_Rotation;

	public int Map_Mission;
	public int Map_MinMission;

	public Transform place00;
	public GameObject place01;

	void Awake(){
		Instance = this;
	}


	// Use this for initialization
	void Start () {
	
		Place_pos = new Vector3 (18.50449f, -0.16f, 3.955857f);
		// Equals Place_pos plus the mission-0 offset (18.50449 + 10.37067 = 28.87516); because
		// Start assigns it, a Map_Set call made by another script before Start runs has its
		// Builds_pos replaced here.
		Builds_pos = new Vector3 (28.87516f, -0.05f, 16.75972f);
		
		Place_Rotation = new Quaternion (0, 0, 0, 0);
		if (Set_Map_0) {
			Map_Set(0);		
		}
	}
	
	public void Map_Set(int x)
	{
		Map_Mission = Challenge.Instance.Challenge_Mission;
		Map_MinMission = x;

		Place_pos = new Vector3 (18.50449f, -0.16f, 3.955857f);

		float build_add_x = 0;
		float build_add_z = 0;

		// Missions outside 0 to 7 fall to default and keep a zero offset, so their build position
		// is Place_pos.x on x and 16.75972 on z.
		switch (Map_Mission) {
		case 0:
			build_add_x = 10.37067f;
			build_add_z = 0.0f;
			break;
		case 1:
			build_add_x = 9.23076f;
			build_add_z = -33.05334f;
			break;
		case 2:
			build_add_x = 11.08518f;
			build_add_z = 0.37837f;
			break;
		case 3:
			build_add_x = 11.62798f;
			build_add_z = 2.24028f;
			break;
		case 4:
			build_add_x = 11.694f;
			build_add_z = 1.1604f;
			break;
		case 5:
			build_add_x = 12.3822f;
			build_add_z = 3.01254f;
			break;
		case 6:
			build_add_x = 12.0836f;
			build_add_z = 3.34194f;
			break;
		case 7:
			build_add_x = 12.046f;
			build_add_z = 3.56054f;
			break;
		default:
			break;
		}

		// Worked example for mission 1: x = 18.50449 + 9.23076 = 27.73525 and z = 16.75972 −
		// 33.05334 = −16.29362, with y fixed at −0.05.
		Builds_pos = new Vector3 (Place_pos.x + build_add_x, -0.05f, 16.75972f + build_add_z);

		Place_Rotation = new Quaternion (0, 0, 0, 0);

		// Sub-missions 10001 to 10003 select fixed special layouts; the survival layout is shifted
		// 1.2 units along x and does not touch Challenge_Map_RW.
		if (Map_MinMission == 10001) {
			GameObject gameobject00 = Resources.Load ("BuildS/PlaceNewRobSurvival")
				as GameObject;
			place01 = (GameObject)GameObject.Instantiate (gameobject00, gameobject00.transform.position, gameobject00.transform.rotation);

			Map_New_Place [Map_Mission].transform.position = Place_pos;
			place01.gameObject.transform.position = Place_pos + new Vector3 (1.2f, 0f, 0f);
			
			// Only the local references are cleared; the instantiated layout stays in the scene.
			gameobject00 = null;
			place01 = null;
		} else if (Map_MinMission == 10002) {
			GameObject gameobject00 = Resources.Load ("BuildS/PlaceNewRobGold")
				as GameObject;
			place01 = (GameObject)GameObject.Instantiate (gameobject00, gameobject00.transform.position, gameobject00.transform.rotation);
			Challenge.Instance.Challenge_Map_RW = place01.GetComponent<Map_RW>();
			
			Map_New_Place [Map_Mission].transform.position = Place_pos;
			place01.gameObject.transform.position = Place_pos;
			
			gameobject00 = null;
			place01 = null;
		} else if (Map_MinMission == 10003) {
			GameObject gameobject00 = Resources.Load ("BuildS/PlaceNewRobEnergy")
				as GameObject;
			place01 = (GameObject)GameObject.Instantiate (gameobject00, gameobject00.transform.position, gameobject00.transform.rotation);
			Challenge.Instance.Challenge_Map_RW = place01.GetComponent<Map_RW>();
			
			Map_New_Place [Map_Mission].transform.position = Place_pos;
			place01.gameObject.transform.position = Place_pos;
			
			gameobject00 = null;
			place01 = null;
		} else if (Map_MinMission == 0) {
			GameObject gameobject00 = Resources.Load ("BuildS/PlaceNew" + 1 + "-" + 0)
				as GameObject;
			place01 = (GameObject)GameObject.Instantiate (gameobject00, gameobject00.transform.position, gameobject00.transform.rotation);
			Challenge.Instance.Challenge_Map_RW = place01.GetComponent<Map_RW>();

			Map_New_Place [Map_Mission].transform.position = Place_pos;
			place01.gameObject.transform.position = Place_pos;
			
			gameobject00 = null;
			place01 = null;
		} else {
			// Folds a positive sub-mission into 1 to 5: 7 gives 2, and 10 gives 0, which becomes
			// 5, so mission 3 with sub-mission 10 loads BuildS/PlaceNew3-5.
			int map_min = Map_MinMission % 5;
			if(map_min == 0){
				map_min = 5;
			}
			GameObject gameobject00 = Resources.Load ("BuildS/PlaceNew" + Challenge.Instance.Challenge_Mission + "-" + (map_min))
				as GameObject;
			place01 = (GameObject)GameObject.Instantiate (gameobject00, gameobject00.transform.position, gameobject00.transform.rotation);
			Challenge.Instance.Challenge_Map_RW = place01.GetComponent<Map_RW>();
			
			Map_New_Place [Map_Mission].transform.position = Place_pos;
			place01.gameObject.transform.position = Place_pos;
			
			gameobject00 = null;
			place01 = null;
		}
		
		// Runs after every branch, so assets loaded by earlier Map_Set calls that nothing
		// references any more can be released.
		Resources.UnloadUnusedAssets ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
