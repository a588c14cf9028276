using UnityEngine;

public class Tu1 : MonoBehaviour {
    public Texture[] tu1;
	// Use this for initialization
	void Start ()
    {
        // Uses the first element of tu1, so the array needs at least one entry or Start throws.
        transform.renderer.material.mainTexture = tu1[0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
