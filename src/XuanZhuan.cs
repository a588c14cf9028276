using UnityEngine;

public class XuanZhuan : MonoBehaviour {
	public float XZ_Speed_X;
	public float XZ_Speed_Y;
	public float XZ_Speed_Z;

	void Start () {

	}
	
	/// <summary>
	/// Speeds are degrees per second per axis; Y at 90 gives a quarter turn each second.
	/// </summary>
	void Update () {
		transform.eulerAngles=new Vector3(transform.eulerAngles.x+XZ_Speed_X*Time.deltaTime,
			                                  transform.eulerAngles.y+XZ_Speed_Y*Time.deltaTime,
			                                  transform.eulerAngles.z+XZ_Speed_Z*Time.deltaTime);
	}
}
