/*
 * Controls a falling bomb. Start yaws it to YY - 90 and gives it a random negative roll. Update
 * moves it along its local x axis. When its height reaches 0.134, it spawns one Bullet5_5 at
 * ground level carrying the owner and power, then destroys itself.
 */
using UnityEngine;

public class HongZha_Bullet5 : MonoBehaviour {
	public float speed;
	public Bullet5_5 HongZha_Bullet5_5;
	public float YY;
	public bool Zha = true;
	public int Bullet5_5_belongto;
	public int Bullet5_5_Power;
	private Transform this_transform;
	// Use this for initialization
	void Start () {
		this_transform  = transform;
		this_transform.eulerAngles = new Vector3 (0f , YY - 90f , Random.Range(-30 , -60));
	}
	
	// Update is called once per frame
	void Update () {
		this_transform.Translate (speed * Time.deltaTime, 0, 0);
		// Zha stops a second spawn if this branch is reached again before the Destroy call takes
		// effect.
		if(this_transform.position.y <= 0.134f && Zha){
			Zha = false ;
			HongZha_Bullet5_5.bullet_belongto_tank = Bullet5_5_belongto;
			HongZha_Bullet5_5.bullet_power = Bullet5_5_Power;
			Instantiate (HongZha_Bullet5_5 , new Vector3 (this_transform.position.x , 0.134f , this_transform.position.z) ,HongZha_Bullet5_5.transform.rotation);
		}
		
		if( this_transform.position.y <= 0.134f ){
			Destroy( this.gameObject );
		}
	}
}
