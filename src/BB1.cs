/*
 * Spawns ten copies of the bb1 prefab in Start, arranged in a triangle of rows 1, 2, 3 and 4 that
 * widens along +x. All copies use this object's height and rotation. Rows are bb1_x apart in x,
 * and the copies in each row spread bb1_y apart in z around this object's own z.
 */
using UnityEngine;

public class BB1 : MonoBehaviour {
	
	public Transform bb1;
	public float bb1_x;
	public float bb1_y;
	public float bb1_0x;
	public float bb1_0y;
	public float bb1_0z;
	
	//---------------------------------------------//
	void Start () {
		bb1_0x=transform.position.x;
		bb1_0y=transform.position.y;
		bb1_0z=transform.position.z;
		Instantiate(bb1,new Vector3(bb1_0x,bb1_0y,bb1_0z),transform.rotation);
		// With bb1_x=2 and bb1_y=1 at origin zero, this row's two copies land at (2,0,-0.5) and
		// (2,0,0.5), half a spacing either side of the centre line.
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x,bb1_0y,bb1_0z-bb1_y*0.5f),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x,bb1_0y,bb1_0z+bb1_y*0.5f),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*2,bb1_0y,bb1_0z-bb1_y),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*2,bb1_0y,bb1_0z),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*2,bb1_0y,bb1_0z+bb1_y),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*3,bb1_0y,bb1_0z-bb1_y*0.5f),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*3,bb1_0y,bb1_0z-bb1_y*1.5f),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*3,bb1_0y,bb1_0z+bb1_y*0.5f),transform.rotation);
		Instantiate(bb1,new Vector3(bb1_0x+bb1_x*3,bb1_0y,bb1_0z+bb1_y*1.5f),transform.rotation);
	}
	
	//---------------------------------------------//
	void Update () {
	
	}
}
