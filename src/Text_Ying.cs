/*
 * Copies text, font size and alpha from the Text_Ying_0 GUIText onto this object's GUIText,
 * keeping this object's own RGB.
 */
using UnityEngine;

public class Text_Ying : MonoBehaviour {
	public GUIText Text_Ying_0;
	public int x=0;
	private Transform this_transform;
	
	void Start () {
	    this_transform = transform;
		if(x==1){
		    guiText.text=Text_Ying_0.text;
		}
		if(x==0){
		    guiText.text=Text_Ying_0.text;
			guiText.fontSize=Text_Ying_0.fontSize;
			guiText.color = new Color (guiText.color.r, guiText.color.g, guiText.color.b, Text_Ying_0.color.a);
		}
		// With x==1 the alpha is fixed at 0.5 instead of copied.
		if(x==1){
		    guiText.text=Text_Ying_0.text;
			guiText.fontSize=Text_Ying_0.fontSize;
			guiText.color = new Color (guiText.color.r, guiText.color.g, guiText.color.b, 0.5f);
		}
	}
	
	/// <summary>
	/// Only the text keeps following the source each frame; size and alpha are set once.
	/// </summary>
	void Update () {
	    if(guiText.text!=Text_Ying_0.text){
		    guiText.text=Text_Ying_0.text;
		}
	}
}
