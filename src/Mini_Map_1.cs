/*
 * A minimap icon that follows one target. Start picks the live and dead textures by
 * Mini_Map_1_kind, swaps in a special icon for Build targets with BuildZY 1 or 2, and turns the
 * target's world x and z into a position under the minimap. Update removes the icon when the
 * target is gone, has been moved to x 10000, is a Build whose BuildDestroy reaches 5, or is a
 * non-boss Enemy1 after Challenge_Result becomes 2. Otherwise it re-tracks live tanks each frame
 * and freezes dead ones with the dead texture.
 */
using UnityEngine;

public class Mini_Map_1 : MonoBehaviour {

	public Transform Mini_Map_1_Father;
	public Transform Mini_Map_1_MB1;
	public int Mini_Map_1_kind;

	public float mn_x1;
	public float mn_y1;

	public float map_x1;
	public float map_x2;
	public float map_z1;
	public float map_z2; 

	public Texture  MM_BMP1;
	public Texture  MM_BMP2;
	public Texture  MM_BMP3;
	public Texture  MM_BMP4;
	public Texture  MM_BMP5;
	public Texture  MM_BMP6;
	public Texture  MM_BMP7;
	public Texture  MM_BMP8;
	public Texture  MM_BMP9;
	public Texture  MM_BMP10;
	public Texture  MM_BMP11;
	public Texture  MM_life1;
	public Texture  MM_Dead;
	public Texture  MM_Box_RW;

	Vector3 sca_life;
	Vector3 sca_dead;

	Color dead_color;

	float w;
	float h;
	float bl;

	Transform this_transform;

	bool boss_begin;

	// Use this for initialization
	void Start () {
		this_transform = transform;
		w = Screen.width;
		h = Screen.height;
		bl = w/h;
		sca_life = new Vector3 (0.02f, 0.035f, 0);
		sca_dead = new Vector3 (0.02f, 0.035f, 0);
		this_transform.localScale = sca_life;

		map_x1 = 18;
		map_x2 = 42;
		map_z1 = 4;
		map_z2 = 34;

		this_transform.parent = Mini_Map_1_Father;

		// A kind outside 1 to 6 matches no case, so the textures keep whatever was assigned in the
		// inspector.
		switch (Mini_Map_1_kind) {
		case 1:	
			dead_color = new Color(1f,1f,0,0.8f);
			MM_Dead = MM_BMP4;
			GetComponent<GUITexture> ().texture = MM_BMP1;
			MM_life1 = MM_BMP1;
			break;
		case 2:
			dead_color = new Color(1f,0,0,0.8f);
			MM_Dead = MM_BMP5;
			GetComponent<GUITexture> ().texture = MM_BMP2;
			MM_life1 = MM_BMP2;
			break;
		case 3:
			dead_color = new Color(0,0,1f,0.8f);
			MM_Dead = MM_BMP6;
			GetComponent<GUITexture> ().texture = MM_BMP3;
			MM_life1 = MM_BMP3;
			break;
		case 4:
			dead_color = new Color(0,0,1f,0.8f);
			MM_Dead = MM_Box_RW;
			GetComponent<GUITexture> ().texture = MM_Box_RW;
			MM_life1 = MM_Box_RW;
			break;
		case 5:
			dead_color = new Color(0,0,1f,0.8f);
			MM_Dead = MM_BMP7;
			GetComponent<GUITexture> ().texture = MM_BMP7;
			MM_life1 = MM_BMP7;
			break;			
		case 6:
			dead_color = new Color(0,0,1f,0.8f);
			MM_Dead = MM_BMP7;
			GetComponent<GUITexture> ().texture = MM_BMP10;
			MM_life1 = MM_BMP7;
			break;
		}

		if ( Mini_Map_1_MB1.transform.GetComponent<Build>()) {
			if (Mini_Map_1_MB1.transform.GetComponent<Build>().BuildZY == 1)
			{
				GetComponent<GUITexture> ().texture = MM_BMP8;
				MM_life1 = MM_BMP8;
				boss_begin = true;
			}
			if (Mini_Map_1_MB1.transform.GetComponent<Build>().BuildZY == 2)
			{
				GetComponent<GUITexture> ().texture = MM_BMP7;
				MM_life1 = MM_BMP7;
				sca_life = new Vector3(1 * sca_life.x,1 * sca_life.y, sca_life.z);
				boss_begin = true;
			}
		}

		this_transform.localScale = sca_life;
		GetComponent<GUITexture> ().texture = MM_life1;
		GetComponent<GUITexture> ().color = new Color (1f, 1f, 1f, 0.8f);
		mn_x1 = Mini_Map_1_MB1.transform.position.x;
		mn_y1 = Mini_Map_1_MB1.transform.position.z;
		//大于18小于42,  大于4小于34
		mn_x1 = (mn_x1 - map_x1)/(map_x2 - map_x1);
		mn_y1 = (mn_y1 - map_z1)/(map_z2 - map_z1);

		mn_x1 = mn_x1 - 1.95f;
		mn_y1 = mn_y1 + 0.55f;

		mn_x1 = mn_x1/4.8f;
		mn_y1 = mn_y1/4.6f;

		// World z becomes local x and negated world x becomes local y, and the third value per
		// kind sets how these GUI textures layer.
		switch(Mini_Map_1_kind){
		case 1:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 4);
			break;
		case 2:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 3);
			break;
		case 3:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 2);
			break;
		case 4:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 1);
			break;
		case 5:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 2);
			break;
		case 6:
			this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 5);
			break;
		}
	}

	float mn_time = 1;
	int mn_scale;
	
	// Update is called once per frame
	void Update () {		

		if (Mini_Map_1_MB1) {
			// Set by Mini_Map.Remove_Pos; both the target and this icon are destroyed.
			if(Mini_Map_1_MB1.transform.position.x >= 10000){
				Destroy (Mini_Map_1_MB1.gameObject);
				Destroy (this.gameObject);
			}
			if(Mini_Map_1_MB1.transform.GetComponent<Build>()){
				if((int)Mini_Map_1_MB1.transform.GetComponent<Build>().BuildDestroy >= 5){
					Destroy (this.gameObject);
				}
			}
		}


		// Destroy only takes effect at the end of the frame, so the checks below still run and can
		// still see the target, which is why they test for null themselves.
		if (Challenge.Instance.Challenge_MinMission == 0) {
			Destroy (this.gameObject);
		}
		if (Mini_Map_1_MB1 == null) {
			Destroy (this.gameObject);
		}
		if (boss_begin) {
			if(Mini_Map_1_MB1 == null){
				Destroy (this.gameObject);
			}
		}
		// Once Challenge_Result is 2, only boss enemies keep their icons.
		if (Challenge.Instance.Challenge_Result == 2) {
			if( Mini_Map_1_MB1 != null && Mini_Map_1_MB1.transform.GetComponent<Enemy1>()){
				if(!Mini_Map_1_MB1.transform.GetComponent<Enemy1>().Tank_Boss){
					Destroy (this.gameObject);
				}
			}
		}
			
		// Only Tank targets are re-tracked; other targets keep the position set in Start.
		if (Mini_Map_1_MB1 != null) {
			if (Mini_Map_1_MB1.GetComponent<Tank> ()) {
				if (Mini_Map_1_MB1.GetComponent<Tank> ().Tank_Dead_Boom_0 == false) {
					this_transform.localScale = sca_life;
					GetComponent<GUITexture> ().texture = MM_life1;
					GetComponent<GUITexture> ().color = new Color (1f, 1f, 1f, 0.8f);
					mn_x1 = Mini_Map_1_MB1.transform.position.x;
					mn_y1 = Mini_Map_1_MB1.transform.position.z;
					//大于18小于42,  大于4小于34
					mn_x1 = (mn_x1 - map_x1) / (map_x2 - map_x1);
					mn_y1 = (mn_y1 - map_z1) / (map_z2 - map_z1);
				
					mn_x1 = mn_x1 - 1.95f;
					mn_y1 = mn_y1 + 0.55f;
				
					mn_x1 = mn_x1 / 4.8f;
					mn_y1 = mn_y1 / 4.6f;
				
					switch (Mini_Map_1_kind) {
					case 1:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 4);
						break;
					case 2:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 3);
						break;
					case 3:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 2);
						break;
					case 4:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 1);
						break;
					case 5:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 2);
						break;
					case 6:
						this_transform.localPosition = new Vector3 (mn_y1, -mn_x1, 5);
						break;
					}
				} else {
					// A dead tank's icon stays where it last was, moves to layer 1 and shows the
					// dead texture.
					this_transform.localPosition = new Vector3 (this_transform.localPosition.x, this_transform.localPosition.y, 1);
					this_transform.localScale = sca_dead;
					GetComponent<GUITexture> ().texture = MM_Dead;
				}
			}
		}
	}
}
