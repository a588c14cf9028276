/*
 * Animates a two-part GUI emblem. The first texture slides down to a height of 0.85 and shrinks to
 * a floor set by the screen size. Once it has settled, the second texture grows to 1.2. A
 * coroutine then sets hz1 after 0.6 s, and Update starts fading both textures and destroys the
 * object when the first texture is fully transparent.
 */
using UnityEngine;
using System.Collections;

public class HZ1 : MonoBehaviour {

	public GUITexture HZ1_1;
	public GUITexture HZ1_2;
	private bool hz1 = false ;
	/// <summary>
	/// Multiplies every per-frame rate in Update. For example, the fade removes 0.03 * 80 = 2.4
	/// alpha per second, so full alpha clears in about 0.42 s.
	/// </summary>
	private int l = 80 ;
	// Use this for initialization
	void Start () {
		HZ1_1.transform.localScale = new Vector3  ( 0.1f * Screen.height / 2000f, 0.1f *Screen.width / 2000f , 0f);
		HZ1_2.transform.localScale = new Vector3  (0f , 0f , 0f );
	}
	
	// Update is called once per frame
	void Update () {
		HZ1_1.transform.position = new Vector3 (HZ1_1.transform.position.x ,  Mathf.Max ((HZ1_1.transform.position.y - 0.01f * l * Time.deltaTime) ,0.85f)  , HZ1_1.transform.position.z );
		// The shrink floor is Screen.height / 4500 * 0.6, so a 1080-pixel-high screen gives a
		// floor of 0.144 on x.
		HZ1_1.transform.localScale = new Vector3 ( Mathf.Max (HZ1_1.transform.localScale.x - Screen.height / 50000f * l * Time.deltaTime , Screen.height / 4500f* 0.6f) , Mathf.Max (HZ1_1.transform.localScale.y - Screen.width / 50000f * l * Time.deltaTime , Screen.width / 4500f* 0.6f) , 0f  ); 
		
		// Uses the same 0.85 that clamps the slide above, so the second part grows only after the
		// first has arrived.
		if ( HZ1_1.transform.position.y <= 0.85f){
			HZ1_2.transform.localScale = new Vector3 ( Mathf.Min (HZ1_2.transform.localScale.x + 0.3f * l * Time.deltaTime  , 1.2f)  , Mathf.Min (HZ1_2.transform.localScale.y + 0.3f * l * Time.deltaTime  , 1.2f) , 0f );
		}
		
		if (HZ1_2.transform.localScale.x >= 1.2f ){
			StartCoroutine (HZ (0.6f));
		}
		
		if ( hz1){
			HZ1_1.color = new Color ( HZ1_1.color.r , HZ1_1.color.g , HZ1_1.color.b , HZ1_1.color.a - 0.03f * l * Time.deltaTime);
			HZ1_2.color = new Color ( HZ1_2.color.r , HZ1_2.color.g , HZ1_2.color.b , HZ1_2.color.a - 0.03f * l * Time.deltaTime);
		}
		
		if (HZ1_1.color.a <= 0f){
			Destroy (this.gameObject);
		}
		
	}
	
	IEnumerator  HZ (float TIME1){
		yield return new WaitForSeconds (TIME1);
		hz1 = true;
	}
}
