using UnityEngine;
using System.Collections;

public class DIS_0_1S : MonoBehaviour {
    Transform this_transform;
	// Use this for initialization
	void Start () {
        this_transform = transform;
        // Lifetime of 0.15 seconds.
        StartCoroutine(DD(0.15f));	
	}
	
	// Update is called once per frame
	void Update () {
        // Intensity falls by 0.3 per frame, not per second, so the fade speed follows the frame
        // rate.
        if (this_transform.light)
        {
            this_transform.light.intensity -= 0.3f;
        }
	}
    IEnumerator DD(float TIME1)
    {
        yield return new WaitForSeconds(TIME1);
        Destroy(gameObject);
    }
}
