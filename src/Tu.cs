/*
 * Each frame, sets this object's material offset for "_ParticleTexture" to a fixed (0.5, 0.5)
 * through its renderer.
 */
using UnityEngine;

public class Tu : MonoBehaviour {
    public Vector2 Tu_V2;
      private  Transform this_transform;
    void Start () {
        this_transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        this_transform.renderer.material.SetTextureOffset("_ParticleTexture", new Vector2(0.5f, 0.5f));
	}
}
