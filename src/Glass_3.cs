/*
 * Draws three side-by-side immediate-mode buttons in the lower screen area, each setting glass2 on
 * one assigned Glass_2 to start its movement.
 */
using UnityEngine;

public class Glass_3 : MonoBehaviour
{
	public Glass_2 g1;
	public Glass_2 g2;
	public Glass_2 g3;
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnGUI()
	{
		// Rects are screen fractions, so the buttons scale; this middle button (x 0.4) drives g2,
		// the right one g3, the left one g1.
		if(GUI.Button(new Rect(0.4f*Screen.width,0.625f*Screen.height,Screen.width*0.20f,Screen.height*0.1f),"加入战场"))
		{
			g2.glass2=true;
		}
		if(GUI.Button(new Rect(0.65f*Screen.width,0.625f*Screen.height,Screen.width*0.20f,Screen.height*0.1f),"加入战场"))
		{
			g3.glass2=true;
		}
		if(GUI.Button(new Rect(0.15f*Screen.width,0.625f*Screen.height,Screen.width*0.20f,Screen.height*0.1f),"加入战场"))
		{
			g1.glass2=true;
		}

	}
}
