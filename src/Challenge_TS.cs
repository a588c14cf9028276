using UnityEngine;

public class Challenge_TS : MonoBehaviour {
	public GUIText Challenge_TS_Text;
	public GUITexture Challenge_TS_Parent;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Fading is skipped while the text is empty, so an empty label never has its alpha
		// touched.
		if(Challenge_TS_Text.text != string.Empty)
		{
			// Only alpha is copied from the parent texture, so the label fades in step with it
			// while keeping its own RGB.
			Challenge_TS_Text.color = new Color(Challenge_TS_Text.color.r,Challenge_TS_Text.color.g,Challenge_TS_Text.color.b,Challenge_TS_Parent.color.a);
		}
	}
}
