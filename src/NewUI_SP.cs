/*
 * Stretches this widget's height by the screen aspect ratio divided by 1.6 and keeps its width.
 * SetRect moves the widget, so the saved local x and y are written back afterward.
 */
using UnityEngine;

public class NewUI_SP : MonoBehaviour {
	private float w,h,bl,loc_x,loc_y,x,y;
	private UISprite sprite;
	private Color sprite_color;	
	private Transform this_transform;
	void Start () {
		this_transform = transform;
		sprite = this_transform.GetComponent<UISprite>();
		w = Screen.width;
		h = Screen.height;

		bl = w/h;
		loc_x = this_transform.localPosition.x;
		loc_y = this_transform.localPosition.y;
		x = this_transform.GetComponent<UIWidget>().localSize.x;
		// At 1920 × 1080 the ratio is about 1.78, so a height of 100 becomes about 111. At 16:10
		// the height is unchanged.
		y = this_transform.GetComponent<UIWidget>().localSize.y*bl/1.6f;
		this_transform.GetComponent<UIWidget>().SetRect(0,0,x,y);
		this_transform.localPosition = new Vector3(loc_x,loc_y,this_transform.localPosition.z);

		sprite_color = sprite.color;
	}
	
	void Update () {
	}
}
