/*
 * On every OnGUI call, rotates the GUI matrix by 200*Time.deltaTime degrees around the point
 * (0.5,0.5) in GUI pixel coordinates and assigns a new GUITexture to ps_gui_0.
 */
using UnityEngine;

public class PS_GUI : MonoBehaviour {
	
	public GUIUtility ps_gui;
	public GUITexture ps_gui_0;

	//---------------------------------------------//
	void Start () {
	
	}
	void Update () {
	
	}
	//---------------------------------------------//
	void OnGUI () {
	GUIUtility.RotateAroundPivot(200*Time.deltaTime,new Vector2(0.5f,0.5f));
	ps_gui_0=new GUITexture();
	}
}
