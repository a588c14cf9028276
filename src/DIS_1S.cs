/*
 * Destroys its object one second after Start, fading any attached light by 0.04 intensity per
 * frame meanwhile.
 */
using UnityEngine;
using System.Collections;

public class DIS_1S : MonoBehaviour {
    Transform this_transform;
	// Use this for initialization
	void Start () {
        this_transform = transform;
        if (this_transform.light)
        {
            // The light is only lit when Main_Screen_Level is 2; at any other level it stays
            // disabled.
            if (Main.Instance.Main_Screen_Level != 2)
                this_transform.light.enabled = false;
            else
                this_transform.light.enabled = true;

        }
		StartCoroutine (DD(1.0f));
		}
	
	// Update is called once per frame
	void Update () {
        if (this_transform.light)
        {
            this_transform.light.intensity -= 0.04f;
        }
	}
	IEnumerator DD(float TIME1)
	{
		yield return new WaitForSeconds (TIME1);
        Destroy(gameObject);
		}
}
