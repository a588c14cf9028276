/*
 * Scrolls the material's texture offset each frame by -speed_x and -speed_y per second, so
 * speed_x=0.5 shifts u by 0.5 each second.
 */
using UnityEngine;

public class PS_Water1 : MonoBehaviour {

	public float speed_x;
	public float speed_y;
	//----------------------------------//
	void Start () {
	
	}
	
	//----------------------------------//
	void Update () {
		renderer.material.mainTextureOffset=new Vector2(renderer.material.mainTextureOffset.x-speed_x*Time.deltaTime,renderer.material.mainTextureOffset.y-speed_y*Time.deltaTime);
	}
}
