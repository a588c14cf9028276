/*
 * On start, passes its own transform to TX_Manage.Set_Hui, spawns Boom_Bang at its position with
 * the prefab's rotation, then calls Camera_Boom with its transform.
 */
using UnityEngine;

public class Boom : MonoBehaviour {
	
	private Camera_0 boom_camera;	
	private Player1 boom_player1;
	
	public float boom_dist;
	
	public Transform quan;    
	private float quan_x = 0.2f;
	
    private Transform this_transform;
	
	public Transform Boom_Bang;
	
	void Start () {
		this_transform = transform ;  
		TX_Manage.Instance.Set_Hui( this_transform );
		Instantiate(Boom_Bang, this_transform.position, Boom_Bang.rotation);
		TX_Manage.Instance.Camera_Boom( this_transform );
	}
	
	void Update () {
		
	}
}
