/*
 * Publishes the last instance to run Awake as Instance; while glass2 is set, moves up and backward
 * each frame.
 */
using UnityEngine;

public class Glass_2 : MonoBehaviour
{
	public static Glass_2 Instance;
	public bool glass2;
	void Awake () 
	{
		Instance=this;
	}
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
		if (glass2) 
		{
			transform.Translate(0,25*Time.deltaTime,-20*Time.deltaTime);
		}
	}
	void OnGUI()
	{
	}
}
