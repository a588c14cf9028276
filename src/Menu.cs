/*
 * Drives the start menu: each frame it spins the backdrop, fades a full-screen black overlay and
 * slides menu_x according to Menu_0, which other code sets. At Menu_0 20 the overlay fades back
 * in, and three seconds later QH loads level1 while keeping the GameDataManager object alive.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour {

	public Transform  Menu_Plane;
	public Transform  Menu_Fire_0;
	public Transform  Menu_Fire_1;

	bool Menu_Fire = true;
	bool Menu_QH;

	public int Menu_0;
	public float menu_x;

	public Transform  Menu_HeiPing;

	public Transform Menu_Camera;

	// Use this for initialization
	void Start () {
		pos1 = Menu_Fire_0.position;
		pos2 = Menu_Fire_0.rotation;

		menu_x = Screen.width;

		// The overlay starts opaque and loses 0.01 alpha per frame, so it clears after 100 frames,
		// about 1.7 s at 60 fps.
		Menu_HeiPing.guiTexture.color = new Color (0, 0, 0, 1);
	}
	
	Vector3 pos1;
	Quaternion pos2;

	public bool menu_x0 = true;
	public bool menu_x1 = true;

	// Update is called once per frame
	void Update () {

		Menu_Plane.transform.Rotate (new Vector3(0, -0.2f, 0));
		
		if (Menu_0 != 10 && Menu_0 < 20) {
			if (Menu_HeiPing.guiTexture.color.a > 0) {
				Menu_HeiPing.guiTexture.color =
					new Color (Menu_HeiPing.guiTexture.color.r, Menu_HeiPing.guiTexture.color.g, Menu_HeiPing.guiTexture.color.b, Menu_HeiPing.guiTexture.color.a - 0.01f);
			}
		}

		if (Menu_0 >= 20) {
			Menu_HeiPing.guiTexture.color = 
				new Color (Menu_HeiPing.guiTexture.color.r, Menu_HeiPing.guiTexture.color.g, Menu_HeiPing.guiTexture.color.b, Menu_HeiPing.guiTexture.color.a + 0.01f);
			// Menu_QH lets only one QH coroutine start, carrying the Menu_0 value seen on that
			// frame.
			if (!Menu_QH) { Menu_QH = true; StartCoroutine (QH (3f, Menu_0)); }
		} 
	
		// menu_x0 records which branch ran last, so each switch resets menu_x once (to the full
		// screen width or a third of it) before it keeps dropping 40 pixels per frame.
		if (Menu_HeiPing.guiTexture.color.a <= 0.5f) {
			if (Menu_0 == 0 || Menu_0 >= 10) {
				if(!menu_x0){
					menu_x0 = true;
					menu_x = Screen.width;
				}
				menu_x -= 40f;
			}
			if (Menu_0 != 0 && Menu_0 < 10) {
				menu_x -= 40f;
				if(menu_x0){
					menu_x0 = false;
					menu_x = Screen.width/3;
				}
			}
		}

		if (Menu_Fire) {
			Menu_Fire = false;
			StartCoroutine (MF (2.5f));
		}
	}
	
	IEnumerator MF(float TIME1){
		yield return new WaitForSeconds(TIME1);
		Menu_Fire = true;
	}
	
	IEnumerator QH(float TIME1, int x){
		yield return new WaitForSeconds(TIME1);
		int Menu_Num = x;

		switch (Menu_Num){
		case 20:
			Destroy (Menu_Camera.gameObject);
			DontDestroyOnLoad (GameObject.FindGameObjectWithTag ("GameDataManager"));
			Application.LoadLevel ("level1");
			Destroy (this.gameObject);
			break;
		default:
			break;
		}
	}
}
