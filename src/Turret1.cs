using UnityEngine;

/// <summary>
/// Holds only a number set in the Inspector.
/// </summary>
public class Turret1 : MonoBehaviour {

    public int Turret1_No;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
