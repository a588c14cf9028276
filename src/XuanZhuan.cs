/*
 * Spins the object at set degrees per second about each axis. Angles build up in xzAngles rather
 * than being read back from the transform.
 */
using UnityEngine;

public class XuanZhuan : MonoBehaviour {
	public float XZ_Speed_X;
	public float XZ_Speed_Y;
	public float XZ_Speed_Z;
	private Vector3 xzAngles;

	void Start () {
		xzAngles = transform.eulerAngles;

	}
	
	void Update () {
		xzAngles=new Vector3(xzAngles.x+XZ_Speed_X*Time.deltaTime,
			                                  xzAngles.y+XZ_Speed_Y*Time.deltaTime,
			                                  xzAngles.z+XZ_Speed_Z*Time.deltaTime);
		transform.eulerAngles=xzAngles;
	}
}
