/*
 * Shows queued messages one at a time in a popup. SetMB_Text stores text in a ten-slot queue.
 * Update fades each message in over 0.5 s, holds it for 1.5 s, fades it out and then moves on to
 * the next non-empty slot.
 */
using UnityEngine;

public class MessageBreakOut : MonoBehaviour {

	public static  MessageBreakOut Instance = null;

	public GameObject MessageBreakOut_GameObject;
	public UISprite MB_BJ;
	public UILabel MB_Text;
	public GameObject MB_Button;

	
	public float Color_a;
	public float Sca_y;
	public float Pos_y;
	float time1;
	public string[] MB_TextS = new string[10];
	int texts;
	
	bool end;
	
	public bool used;

	void Awake(){
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		Pos_y = 1;
		Sca_y = 1;
	}
	
	public void SetMB_Text(string text){
		int a = 0;
		used = true;
		// With slots 0 and 1 filled, a reaches 2 and the text lands in slot 2; if no slot equals
		// string.Empty, the text is dropped.
		foreach (string MB_NumS in MB_TextS) {
			if(MB_NumS == string.Empty){
				MB_TextS [a] = text;
				if (a == 0) MB_Text.text = text;
			}else{
				a++;
			}
		}
	}
	
	public void ClearMessageBreakOut(){
		for (int i=0; i<10; i++) {
			MB_TextS[i] = string.Empty;
		}
		texts = 0;
	}
	
	public void Sprite_Color_Change(){
		MB_BJ.alpha = Color_a;		
		MB_Text.alpha = Color_a;
		
		if ( ! end)
		{		
			// While a message enters, the popup shrinks from 1 + Sca_y toward 1 and rises to y 0;
			// at Color_a 0.5 with Sca_y 1, the scale is 1.5 and y is −75.
			MessageBreakOut_GameObject.transform.localScale = new Vector3(1 + (1-Color_a) * Sca_y, 1 + (1-Color_a) * Sca_y, 1);
			MessageBreakOut_GameObject.transform.localPosition = new Vector3(0, -150 * (1-Color_a), 0);
		}
		else
		{
			MessageBreakOut_GameObject.transform.localPosition = new Vector3(0, 200 * (1-Color_a), 0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (used) {
			if (!end) {
				Color_a = Mathf.Min (1, Color_a + Time.deltaTime * 2);
			} else {
				Color_a = Mathf.Max (0, Color_a - Time.deltaTime * 2);
			}
			Sprite_Color_Change ();
			if (Color_a >= 1) {
				time1 += Time.deltaTime;
				if (time1 >= 1.5f) {
					time1 = 0;
					end = true;
				}
			}
			
			if (Color_a <= 0) {
				if (texts + 1 < 10 && MB_TextS [texts + 1] != string.Empty) {
					end = false;
					MB_Text.text = MB_TextS [texts + 1];
					texts += 1;
				} else {
					end = true;
				}
			}
		}
	}
}
