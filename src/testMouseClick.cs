using UnityEngine;

public class testMouseClick : MonoBehaviour {

    public GameObject ob;
    public Transform g;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each left click spawns a copy of g at the world origin.
        if (Input.GetMouseButtonDown(0))
        {       
            Instantiate(g, Vector3.zero, Quaternion.identity); 
        }
	}
}
