/*
 * Spins the object about the world Y axis at 50 degrees per second.
 */
using UnityEngine;

public class XZ1 : MonoBehaviour {
	
    Transform this_transform;

	void Start () {
        this_transform = transform;
    }

	void Update () {
        // Rebuilding the angles with 0 for x and z clears any tilt each frame.
        this_transform.eulerAngles = new Vector3(0,this_transform.eulerAngles.y + 50 * Time.deltaTime,0);
    }
}
