using UnityEngine;

/// <summary>
/// Empty click handler; clicks do nothing.
/// </summary>
public class qq : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick(){
		
	}

}
