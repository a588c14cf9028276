using UnityEngine;

/// <summary>
/// The SJ00 object follows the plane every frame; the camera call when it spawns uses 0.3.
/// </summary>
public class HongZha_Plane : MonoBehaviour {
	public Transform Plane_SJ00;
    private Transform this_transform;
	// Use this for initialization
	void Start () {
        this_transform = transform;
		// Fails at start if no object named SJ00 exists.
		Plane_SJ00 = GameObject.Find("SJ00").transform;
        Main.Instance.Main_Camera_KZ(0.3f);
   
	}
	
	// Update is called once per frame
	void Update () {
		Plane_SJ00.position = this_transform.position;
    }
}
