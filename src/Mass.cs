using UnityEngine;

public class Mass : MonoBehaviour {
	
	public ParticleSystem Mass_Foot;
	
	// Use this for initialization
	void Start () {
		// A rotation of roughly pi radians turns the footprint particles half a turn.
		Mass_Foot.startRotation = 3.1415915f;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
}
