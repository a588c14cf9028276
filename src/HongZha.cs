/*
 * Runs an airstrike flight. Start aims the group opposite the tank turret's heading, places it 10
 * units out along that turret-local axis, unparents it and jitters its x. Update flies it forward.
 * While it is within 3 units of the tank's starting spot and shares that spot's integer x or z, it
 * drops bombs, or in KT mode a single supply crate. KT mode always uses the player's tank. Unless
 * the player called it, a KT flight destroys itself when its heading lies mostly along the world x
 * axis.
 */
using UnityEngine;

public class HongZha : MonoBehaviour {
	public Tank HongZha_Tank0;
	public Transform[] HongZha_Plane = new Transform[3];
	public Transform HZ5_Bullet5_5;
	public Transform HZ_boom;
	public HongZha_Bullet5 HZ_bullet5;
	public int HZ_Belongto;
	public int HZ_Power;
	public bool KT = false ;
	public Transform KT_Box;
	public int KT_X;
	private bool kt0 = false;
	public bool isPlayerCall = false ;
	private Transform this_transform;
	private Vector3 pos0;
	private float i = 0.1f;
	// Use this for initialization
	void Start () {
		this_transform = transform;
		if (KT == true){
			HongZha_Tank0 = Main.Instance.Main_Player_Tank0;
		}
		this_transform.parent = HongZha_Tank0.tank_PT.transform;
		this_transform.eulerAngles = new Vector3 ( 0 ,  HongZha_Tank0.tank_PT.transform.eulerAngles.y - 180 ,  0 );
		if (KT == true){
			float yy = this_transform.eulerAngles.y;
			if ( isPlayerCall == false){
				// These ranges cover headings within 45 degrees of 90 and 270. Destroy takes
				// effect at the end of the frame, so the rest of Start still runs.
				if ((yy > 45f && yy < 135f) || (yy > 225f && yy < 315f)){
					Destroy (this.gameObject);
				}
			}
		}
		
		this_transform.localPosition = new Vector3 (0 , 0 , 10);
		this_transform.parent = null;
		// The integer overload of Random.Range excludes its upper bound, so the offset is -1, 0,
		// 1, 2 or 3.
		this_transform.position = new Vector3 (this_transform.position.x + Random.Range(-1 , 4), this_transform.position.y , this_transform.position.z);
		HZ_Belongto = HongZha_Tank0.Tank_ID;
		HZ_Power = HongZha_Tank0.tank_power;
		pos0 = HongZha_Tank0.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		if (KT == false){
			this_transform.Translate (new Vector3 (0 , 0 , 8 * Time.deltaTime));
		}else{
			this_transform.Translate (new Vector3 (0 , 0 , 6 * Time.deltaTime));
		}
		Vector3 pos1 = this_transform.position;
		float t1 = Vector2.Distance (new Vector2 (pos0.x , pos0.z) , new Vector2 (pos1.x , pos1.z));
		// Compares truncated coordinates. For example, x values of 4.7 and 4.2 both become 4 and
		// count as a match.
		if (((int)pos0.x == (int)pos1.x )|| ((int)pos0.z == (int)pos1.z)){
			if (t1 <=3){
				if (KT == false){
					// The value r5 ranges over 0 to 7, and only 0, 1 and 2 drop a bomb. That gives
					// a 3 in 8 chance each frame in the window, and it keeps the index within the
					// three planes.
					int r5 = Random.Range (0 , 8);
					if ( r5 <= 2 ){
						// These fields are written onto the prefab just before it is cloned.
						HZ_bullet5.Bullet5_5_belongto = HZ_Belongto;
						HZ_bullet5.Bullet5_5_Power = HZ_Power;
						HZ_bullet5.YY = this_transform.eulerAngles.y;
						Instantiate (HZ_bullet5 , HongZha_Plane[r5].transform.position ,this_transform.rotation);
					}
				}else{
					// The kt0 flag limits each flight to one crate.
					if (!kt0){
						kt0 = true;
						// The crate spawner is a shared prefab: this plane's kind goes onto it as it is cloned.
						BOX0 box0 = KT_Box.GetComponent<BOX0> ();
						box0.X = KT_X;
						box0.Y = 0;
						box0.isPlayerCall = isPlayerCall;
						Instantiate (KT_Box , new Vector3 (this_transform.position.x , this_transform.position.y + 2f , this_transform.position.z)  ,KT_Box.rotation);
					}
				}
			}
		}
		
	}
}
