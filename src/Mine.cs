/*
 * A landmine laid by a tank. It sinks into the ground and explodes when a tank of the other team
 * or a chest enters its trigger. It then spawns a blast, given the laying tank through Master_Set,
 * and removes itself.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

	//landmine 状态
	public LandmineState landmineState;
	
	//布设者
	public Tank Mine_Master;
	
	//地雷
	public Transform Mine_mine;
	
	//爆炸粒子
	public ParticleSystem Mine_PS;

	private Transform this_transform;
	
	
	// Use this for initialization
	void Start () {
		this_transform = transform;
		this_transform.position = new Vector3 (this_transform.position.x, 0, this_transform.position.z);
		// Team is the parity of Tank_ID: even masters get a red blast and odd ones a blue one, and
		// the same parity test decides who triggers the mine.
		if (Mine_Master.Tank_ID % 2 == 0) {
			Mine_PS.startColor = new Color (1, 0, 0, 1);
		} else {
			Mine_PS.startColor = new Color (0, 0, 1, 1);
		}
				
	}
	
	void Update () {
		// Eases the mine's local y toward −0.2: from y 0 with a 0.02 s frame, it drops by 0.2 ×
		// 3.1 × 0.02 = 0.0124, and the Max clamp stops it at −0.2.
		Mine_mine.localPosition = new Vector3 (0,Mathf.Max(-0.2f,Mine_mine.localPosition.y 
		                                                   - (0.2f + Mine_mine.localPosition.y) * 3.1f * Time.deltaTime),0);	
	}
	
	//地雷的爆炸部分
	public void Mine_Boom(){
		TX_Manage.Instance.Tank_Hit_TS (this_transform, "地雷！", 3);
		
		
		TX_Manage.Instance.TX_Bullet5_5.Master_Set (Mine_Master);
		GameObject.Instantiate
			(TX_Manage.Instance.TX_Bullet5_5, new Vector3(this_transform.position.x, 0.134f, this_transform.position.z), 
			 TX_Manage.Instance.TX_Bullet5_5.transform.rotation);   			

		Destroy (this.gameObject);
	}
	
	//判断距离
	void OnTriggerEnter(Collider other){
		
		if ((other.transform.parent != null) && (other.transform.parent.GetComponent<Tank> ()))
		{
			if (other.transform.parent.GetComponent<Tank>().Tank_ID % 2 != Mine_Master.Tank_ID % 2) {
				landmineState = LandmineState.Boom;
				Mine_Boom();	
			}
	 	}

		if((other.transform).GetComponent<Chest>())
		{
			Mine_Boom();
		}
	}

}
