/*
 * Each frame, destroys the Tree_0 object once this object's world height falls below -0.5.
 */
using UnityEngine;

public class Tree1 : MonoBehaviour {

    public Transform Tree_0;
    private Transform this_transform;
	void Start () {
        this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        if (this_transform.position.y < -0.5f)
        {
            Destroy(Tree_0.gameObject);
        }
	}
}
