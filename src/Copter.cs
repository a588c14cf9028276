/*
 * Flies the object along local negative X at 6 units per second with two rotors spinning at 2000
 * degrees per second, and drops one Copter_BOX_F after a random 1 to 6 second delay.
 */
using UnityEngine;
using System.Collections;

public class Copter : MonoBehaviour {
	public Transform Copter2;
	public Transform Copter3;
    public Transform Copter_BOX_F;
    Transform this_transform;
	// Use this for initialization
	void Start () {
        this_transform = transform;
        StartCoroutine(CP(UnityEngine.Random.Range(1.0f, 6.0f)));
   }
	
	// Update is called once per frame
	void Update () {
        this_transform.Translate(-6.0f * Time.deltaTime, 0.0f, 0.0f);
        Copter2.Rotate(0.0f, 0.0f, 2000.0f * Time.deltaTime);
        Copter3.Rotate(0.0f, 0.0f, 2000.0f * Time.deltaTime);

    }

    IEnumerator CP(float TIME1)
    {
       

        yield return new WaitForSeconds(TIME1);
        
       
            // Spawned at the copter's current x and z but a fixed height of 7.
            Instantiate(Copter_BOX_F, new Vector3(this_transform.position.x, 7.0f, this_transform.position.z), Copter_BOX_F.rotation);
        
    }
}
